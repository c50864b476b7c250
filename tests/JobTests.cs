// One short test a job of shared/JOBS.md, through the game as MooseGame.Start joins it.
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class JobTests : GameTest
{
	/// <summary>
	/// Each test gets a fresh temporary PlayerPrefs file and Random seeded with 1 from GameTest's
	/// constructor, so the spawns and the saved values are the same on every run.
	/// </summary>
	[Fact]
	public void Job01_StartFadesInToTheMainMenu()
	{
		this.Start();
		// Futile.Init divides the 1136-pixel window width by the chosen level's display scale, so
		// this holds only when that scale is 1.
		Assert.Equal(1136f, Futile.screen.width);
		Assert.Contains("Music starts: JingleMoose", this.console.ToString());
		Assert.True(this.Shows("overlay"));
		// 0.6 s is RoundToInt(0.6 × 60) = 36 frames of no press.
		this.host.Wait(0.6f);
		Assert.False(this.Shows("overlay"));
		Assert.True(this.Shows("title") && this.Shows("touchToBegin") && this.Shows("moose_run1"));
	}

	[Fact]
	public void Job02_HowToPlayOnTheFirstRunOnly()
	{
		this.Start();
		this.host.Wait(0.6f);
		// Hold with 0 s still takes Max(1, 0) = 1 held frame, then one released frame, so a click
		// spans two frames.
		this.host.Click(568, 300);
		Assert.True(this.Shows("How to Play"));
		this.host.Click(568, 300);
		Assert.False(this.Shows("How to Play"));
		Assert.Equal("play", this.Play.mode);

		// Setting the path to itself drops the cached values, so the second Start reads the file
		// anew instead of the values still held in memory.
		PlayerPrefs.path = PlayerPrefs.path;
		this.Start();
		this.host.Wait(0.6f);
		this.host.Click(568, 300);
		Assert.Equal("play", this.Play.mode);
	}

	[Fact]
	public void Job03_ATouchBeginsTheRoundAndTheMenuFades()
	{
		this.StartRound();
		Assert.Equal("play", this.Play.mode);
		this.host.Wait(1.1f);
		Assert.False(this.Shows("title"));
	}

	[Fact]
	public void Job04_TheMooseRunsFasterAndJumps()
	{
		this.StartRound();
		this.host.Wait(1.5f);
		Assert.True(this.Play.x < -300f && this.Play.moose.maxVelX > Moose.INIT_MAX_VEL_X);
		Moose running = new Moose();
		running.behavior = "run";
		// This moose is never added to the stage; it is updated by hand only to see which element
		// its run animation shows.
		running.Update(0.05f);
		Assert.Equal("moose_run2", running.element.name);
		this.host.Click(568, 300);
		Assert.Contains("Sound: jump", this.console.ToString());
		Assert.False(this.Play.moose.isOnGround);
	}

	[Fact]
	public void Job05_WavesOfHousesCandyCanesAndSnowmen()
	{
		this.StartRound();
		// With the seeded generator these ten waves are the same each run, so the check of which
		// elements appear is repeatable.
		for (int i = 0; i < 10; i++)
			this.Play.spawnWave();
		string drawn = "";
		// Element names are joined with spaces and searched as substrings, so "_left" matches any
		// element name containing it.
		foreach (FNode node in this.Play.children)
			drawn += node is FSprite ? ((FSprite)node).element.name + " " : "";
		foreach (string what in new string[] { "_left", "_middle", "_right", "chimney", "candycane", "snowman" })
			Assert.True(drawn.Contains(what), what + " not in " + drawn);
	}

	[Fact]
	public void Job06_RunningIntoACandyCaneCollectsIt()
	{
		this.StartRound();
		this.Play.spawnCandyCane(this.Play.moose.x + 40f, this.Play.moose.y);
		this.host.Wait(0.1f);
		Assert.Contains("Sound: collectCandyCane", this.console.ToString());
		Assert.Equal("1", this.DrawnAt(312, 602));
		Assert.Null(this.Play.ccs[0].container);
	}

	[Fact]
	public void Job07_TouchingAChimneyDeliversAPresent()
	{
		this.StartRound();
		this.SpawnAt(600f, () => this.Play.spawnChimney());
		// The click's x follows the play field's current x offset, so it lands on the chimney
		// wherever the field has scrolled.
		this.host.Click(this.Play.x + 720f, 450f);
		Assert.Contains("Sound: throwPresent", this.console.ToString());
		Assert.DoesNotContain("Sound: jump", this.console.ToString());
		this.host.Wait(0.3f);
		Assert.Contains("Sound: chimney", this.console.ToString());
		Assert.Equal("1", this.DrawnAt(476, 602));
	}

	[Fact]
	public void Job08_LandingOnASnowmansHeadBouncesAndCounts()
	{
		this.StartRound();
		this.Play.spawnSnowman(this.Play.moose.x - 90f, 150f);
		this.Play.moose.y = 300f;
		this.Play.moose.isOnGround = false;
		// 0.1 s is 6 frames, long enough for the moose placed at y 300 to fall onto the snowman's
		// head.
		this.host.Wait(0.1f);
		Assert.Contains("Sound: jumpOnSnowman", this.console.ToString());
		Assert.True(this.Play.moose.vel.y > 0f);
		Assert.True(this.Shows("snowman_headless"));
		Assert.Equal("1", this.DrawnAt(640, 602));
	}

	[Fact]
	public void Job09_RunningIntoAHouseWallEndsTheRound()
	{
		this.StartRound();
		this.Crash();
		Assert.Contains("Sound: hitObject", this.console.ToString());
		Assert.False(this.Shows("moose_jump1"));
		Assert.True(this.Shows("gameover") && this.Shows("playAgainBtn"));
	}

	[Fact]
	public void Job10_TheHudCountsAndShowsPauseWhilePlaying()
	{
		PlayerPrefs.SetInt("sawHowToPlay", 1);
		this.Start();
		this.host.Wait(0.6f);
		Assert.False(this.Shows("pauseBtn"));
		this.host.Click(568, 300);
		this.host.Wait(1f);
		Assert.True(this.Shows("pauseBtn"));
		// DrawnAt matches a label only when its centre rounds to exactly (148, 602).
		Assert.Equal(Mathf.RoundToInt(this.Play.scoreDistRun).ToString(), this.DrawnAt(148, 602));
		Assert.NotEqual("0", this.DrawnAt(148, 602));
	}

	[Fact]
	public void Job11_PauseFreezesResumeGoesOnStartOverBeginsAgain()
	{
		this.StartRound();
		this.host.Wait(0.5f);
		// Pressing at (1118, 616) hits the pause button, which is drawn near the top-right corner
		// of the 1136 × 640 window.
		this.host.Click(1118, 616);
		float x = this.Play.x;
		this.host.Wait(0.5f);
		Assert.True(this.Shows("resumeBtn") && this.Shows("startOverBtn"));
		Assert.Equal(x, this.Play.x);
		this.host.Click(568, 380);
		this.host.Wait(0.1f);
		Assert.False(this.Shows("resumeBtn"));
		Assert.True(this.Play.x < x);

		this.host.Click(1118, 616);
		this.host.Click(568, 260);
		this.host.Wait(1.2f);
		Assert.True(this.Shows("title"));
		Assert.Equal("roundStart", this.Play.mode);
		Assert.Equal("0", this.DrawnAt(148, 602));
	}

	[Fact]
	public void Job12_GameOverScoresEachCountAndTheBest()
	{
		this.StartRound();
		this.Play.scoreCandyCanes = 3;
		this.Play.scorePresents = 2;
		this.Play.scoreSnowmen = 1;
		this.Crash();
		// The expected total adds 2 points for each candy cane, 10 for each present and 5 for each
		// snowman to the rounded distance; with a distance of 40 it is 40 + 6 + 20 + 5 = 71.
		int dist = Mathf.RoundToInt(this.Play.scoreDistRun), total = dist + 6 + 20 + 5;
		Assert.Equal(total.ToString(), this.DrawnAt(923, 208));
		Assert.Equal(total.ToString(), this.DrawnAt(893, 171));
		Assert.True(this.Shows("newBest"));
		Assert.Contains("bestScore=" + total, File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void Job13_ProgressIsSavedAndReadBackAtTheNextStart()
	{
		this.StartRound();
		this.Play.scoreCandyCanes = 3;
		this.Play.scorePresents = 2;
		this.host.Wait(1f);
		this.Crash();
		PlayerPrefs.path = PlayerPrefs.path;
		this.Start();
		Assert.Equal(1, Progress.gamesPlayed);
		Assert.Equal(3, Progress.totalCandyCanesCollected);
		Assert.Equal(2, Progress.mostPresents);
		Assert.Equal(Progress.bestScore, Progress.pointsAccumulated);
		Assert.True(Progress.farthestDistance > 0);
	}

	[Fact]
	public void Job14_TheStatsScreenFadesInAndOut()
	{
		this.StartRound();
		this.Crash();
		this.host.Click(758, 60);
		this.host.Wait(0.6f);
		Assert.True(this.Shows("Stats"));
		// WhatIsDrawn writes a label's line breaks as a backslash and n, so the expected start is
		// spelled with escaped backslashes.
		Assert.StartsWith(Progress.bestScore + "\\n\\n", this.DrawnAt(788, 220));
		this.host.Click(568, 300);
		this.host.Wait(0.6f);
		Assert.False(this.Shows("Stats"));
		Assert.True(this.Shows("playAgainBtn"));
	}

	[Fact]
	public void Job15_PlayAgainBeginsAFreshRound()
	{
		this.StartRound();
		this.Crash();
		this.host.Click(568, 60);
		this.host.Wait(1.2f);
		Assert.True(this.Shows("title"));
		Assert.False(this.Shows("gameover"));
		this.host.Click(568, 300);
		Assert.Equal("play", this.Play.mode);
	}

	[Fact]
	public void Job16_TwitterOpensATweetWithTheScore()
	{
		this.StartRound();
		this.Crash();
		this.host.Click(378, 170);
		Assert.Contains("OpenURL: http://twitter.com/intent/tweet?text=I+scored+" + Progress.bestScore + "+points", this.console.ToString());
	}

	[Fact]
	public void Job17_GameCenterOnIPhone()
	{
		this.StartRound(RuntimePlatform.IPhonePlayer);
		Assert.Contains("Game Center: sign-in asked for", this.console.ToString());
		this.Crash();
		Assert.Equal(7, Regex.Matches(this.console.ToString(), "Game Center: report").Count);
		this.host.Click(378, 60);
		Assert.Contains("OpenURL: gamecenter:", this.console.ToString());
	}

	[Fact]
	public void Job18_EscapeQuits()
	{
		this.Start();
		// Escape goes down for one frame. Application.Quit then sets hasQuit, after which every
		// later Frame returns at once.
		this.host.Escape();
		Assert.True(Application.hasQuit);
	}
}
