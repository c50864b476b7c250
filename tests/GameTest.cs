// What every test shares: the game started through the example's host, as Unity would, with its own
// PlayerPrefs file, a seeded Random and the console captured. The stand-ins' state is static, as Unity's
// is, so the tests run one at a time.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected StringWriter console = new StringWriter();
	protected Host host;
	/// <summary>
	/// Field initialisers run before the constructor body, so this holds the console as it was
	/// before SetOut.
	/// </summary>
	TextWriter consoleBefore = Console.Out;

	protected GameTest()
	{
		Console.SetOut(this.console);
		// A fresh file per test, so saved progress such as sawHowToPlay or bestScore never carries
		// from one test into another.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "JingleMooseTest-" + Guid.NewGuid() + ".txt");
		// Seed 1 makes the random waves the same on every run.
		UnityEngine.Random.InitState(1);
	}

	public void Dispose()
	{
		Console.SetOut(this.consoleBefore);
		File.Delete(PlayerPrefs.path);
	}

	protected Host Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int width = 1136, int height = 640)
	{
		this.host = new Host(platform, width, height);
		return this.host;
	}

	// a later run: the how-to-play text was seen; after the fade a touch begins the round
	protected void StartRound(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		PlayerPrefs.SetInt("sawHowToPlay", 1);
		this.Start(platform);
		// 0.6 s outlasts the fade-in overlay.
		this.host.Wait(0.6f);
		this.host.Click(568, 300);
	}

	// spawns with PlayState's own spawn method at x in the play field, then puts the next wave back where it was
	protected void SpawnAt(float x, Action spawn)
	{
		// Put back afterwards, so the game's next regular wave still comes where it would have.
		float nextWaveX = this.Play.nextWaveX;
		this.Play.nextWaveX = x;
		spawn();
		this.Play.nextWaveX = nextWaveX;
	}

	// a left-hand house just ahead of the moose: it runs into its wall, and the game-over screen grows into view
	protected void Crash()
	{
		this.SpawnAt(this.Play.moose.x + 100f, () => this.Play.spawnHouse(0, 0));
		this.host.Wait(2f);
	}

	// what is drawn with its centre at window pixel (x, y), or null
	protected string DrawnAt(int x, int y)
	{
		string at = " at (" + x + ", " + y + ")";
		string line = this.host.Screen().Find(l => l.EndsWith(at));
		return line == null ? null : line.Substring(0, line.Length - at.Length);
	}

	protected bool Shows(string what)
	{
		// The " at (" suffix makes the name match whole: "pause" does not match "pauseBtn".
		return this.host.Screen().Exists(line => line.StartsWith(what + " at ("));
	}

	protected static T Field<T>(object owner, string name)
	{
		// Private fields are read too; a name with no such field gives null from GetField and so a
		// NullReferenceException.
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
	}

	protected GameManager Manager
	{
		get { return Field<GameManager>(this.host.game, "gm"); }
	}

	protected PlayState Play
	{
		get { return Field<PlayState>(this.Manager, "playState"); }
	}
}
