// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void HousesThatLeftTheScreenAreFreed()
	{
		this.StartRound();
		// The house is spawned at x -200, left of the screen, so one second of play is enough for
		// it to be freed.
		this.SpawnAt(-200f, () => this.Play.spawnHouse(1, 0));
		// The private houses list is read by name through Field, so renaming that field breaks
		// this test.
		House house = Field<List<House>>(this.Play, "houses")[0];
		this.host.Wait(1f);
		Assert.False(house.isAlive);
		Assert.Null(house.container);
	}

	[Fact]
	public void PressesOnTheTopBarAreIgnoredAndOthersCountInAnyWindow()
	{
		PlayerPrefs.SetInt("sawHowToPlay", 1);
		this.Start(RuntimePlatform.LinuxPlayer, 1024, 768);
		this.host.Wait(0.6f);
		// In the 768-high window y 740 lies in the top bar, so the press is dropped and the mode
		// stays at roundStart.
		this.host.Click(512, 740);
		Assert.Equal("roundStart", this.Play.mode);
		// A press at y 614 is below the bar and starts play.
		this.host.Click(512, 614);
		Assert.Equal("play", this.Play.mode);
	}

	[Fact]
	public void TheScreenSizeFollowsTheWindowsAspect()
	{
		this.Start(RuntimePlatform.LinuxPlayer, 1704, 960);
		// 1704 / 1136 = 1.5, so width 1136 keeps scaleX at 1.5.
		Assert.Equal(1136f, Futile.screen.width);
		Assert.Equal(1.5f, this.Manager.scaleX);
		this.Start(RuntimePlatform.LinuxPlayer, 1024, 768);
		Assert.Equal(960f, Futile.screen.width);
		// 768 / 1.2 = 640, the same height the phone case shows.
		Assert.Equal(1.2f, this.Manager.scaleY);
		this.Start(RuntimePlatform.IPhonePlayer, 480, 320);
		Assert.Equal(960f, Futile.screen.width);
		Assert.Equal(640f, Futile.screen.height);
		// 480 / 960 = 0.5, so the small phone window scales the 960 by 640 screen down by half.
		Assert.Equal(0.5f, this.Manager.scaleX);
	}

	float PeakOfJump(float holdSeconds)
	{
		this.host.Hold(568, 300, holdSeconds);
		float peak = 0f;
		// If the hold never lifts the moose off the ground, this loop doesn't run and the peak
		// stays 0.
		while (!this.Play.moose.isOnGround)
		{
			peak = Math.Max(peak, this.Play.moose.y);
			this.host.Wait(Host.FrameTime);
		}
		return peak;
	}

	[Fact]
	public void HoldingTheTouchMakesTheJumpHigher()
	{
		this.StartRound();
		float tap = this.PeakOfJump(0f);
		// A 0.3 second hold must peak over 100 above a bare tap, not merely above it.
		Assert.True(this.PeakOfJump(0.3f) > tap + 100f);
	}

	[Fact]
	public void OnAPhoneATouchNearAChimneyThrowsAPresentAndOneFartherJumps()
	{
		this.StartRound(RuntimePlatform.IPhonePlayer);
		this.SpawnAt(600f, () => this.Play.spawnChimney());
		// the chimney is 80 wide at x 720: a touch counts up to 20 beyond its side
		this.host.Click(this.Play.x + 778f, 450f);
		Assert.Contains("Sound: throwPresent", this.console.ToString());
		// Throwing a present must not start a jump.
		Assert.True(this.Play.moose.isOnGround);
		this.host.Click(this.Play.x + 782f, 450f);
		Assert.Contains("Sound: jump", this.console.ToString());
	}

	[Fact]
	public void RunningIntoASnowmansSideEndsTheRoundAndItFliesAway()
	{
		this.StartRound();
		// The snowman sits 20 to the right of the moose at height 150, so the moose meets its side
		// at once.
		this.Play.spawnSnowman(this.Play.moose.x + 20f, 150f);
		this.host.Wait(0.1f);
		Snowman snowman = Field<List<Snowman>>(this.Play, "snowmen")[0];
		Assert.Equal("gameover", this.Play.mode);
		Assert.True(snowman.isFlying && snowman.y > 150f);
		// A snowman sent flying by the crash adds nothing to the snowman count.
		Assert.Equal(0, this.Play.scoreSnowmen);
	}

	// the moose falls onto a house under it from the given height below the roof line (a left wall stops it from 50)
	string FallOntoAHouse(int houseType, float belowTheRoof)
	{
		this.StartRound();
		this.SpawnAt(this.Play.moose.x - 120f, () => this.Play.spawnHouse(houseType, 0));
		// The roof top is groundY + 460, so from 20 below the moose starts at groundY + 440 and
		// must be lifted onto the roof.
		this.Play.moose.y = this.Play.groundY + 370f - belowTheRoof + 90f;
		// Clearing isOnGround makes the moose fall from the set height.
		this.Play.moose.isOnGround = false;
		this.host.Wait(0.1f);
		return this.Play.mode;
	}

	[Fact]
	public void TheMooseLandsOnRoofsButALeftWallStopsIt()
	{
		Assert.Equal("play", this.FallOntoAHouse(0, 20f));
		Assert.Equal(this.Play.groundY + 460f, this.Play.moose.y);
		// From 100 below, house type 1 still lets it land while type 0 ends the round.
		Assert.Equal("play", this.FallOntoAHouse(1, 100f));
		Assert.Equal("gameover", this.FallOntoAHouse(0, 100f));
	}

	[Fact]
	public void TheScoreMultipliesEachCountAndNewBestNeedsTheBestBeaten()
	{
		this.Start();
		Gameover gameover = Field<Gameover>(this.Manager, "gameover");
		gameover.reset(1000, 100, 10, 1);
		Assert.Equal(1305, gameover.totalScore);
		Assert.True(gameover.congrats.isVisible);
		// The same score again only equals the best of 1305, so congrats stays hidden.
		gameover.reset(1000, 100, 10, 1);
		Assert.False(gameover.congrats.isVisible);
		gameover.reset(1, 0, 0, 0);
		Assert.False(gameover.congrats.isVisible);
		Assert.Equal("1305", gameover.textBest.text);
	}

	[Fact]
	public void ProgressKeepsMostPresentsAndFarthestDistanceOnlyWhenBeaten()
	{
		PlayerPrefs.SetInt("mostPresents", 9);
		PlayerPrefs.SetInt("farthestDistance", 100000);
		this.StartRound();
		this.Play.scorePresents = 7;
		this.Crash();
		// 7 presents don't beat the stored 9, so the stored value is kept.
		Assert.Equal(9, PlayerPrefs.GetInt("mostPresents", 0));
		Assert.Equal(100000, PlayerPrefs.GetInt("farthestDistance", 0));
	}

	[Fact]
	public void GameCenterOnlyOnAnIPhone()
	{
		this.StartRound();
		this.Crash();
		// The default Start platform is not an iPhone, so neither the button nor a report appears.
		Assert.False(this.Shows("gameCenterBtn_Big"));
		Assert.DoesNotContain("Game Center: report", this.console.ToString());
	}
}
