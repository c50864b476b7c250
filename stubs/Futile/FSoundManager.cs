// Stand-in for Futile's sound manager: the device's sound is not rebuilt; it writes to the console which
// sound or music starts or stops.
using System;

public static class FSoundManager
{
	static string music;

	/// <summary>
	/// volume is ignored here; Futile plays the sound at that volume.
	/// </summary>
	public static void PlaySound(string name, float volume = 1f)
	{
		Console.WriteLine("Sound: " + name);
	}

	public static void PlayMusic(string name, float volume, bool shouldRestart)
	{
		music = name;
		Console.WriteLine("Music starts: " + name);
	}

	public static void StopMusic()
	{
		if (music != null)
		{
			Console.WriteLine("Music stops: " + music);
			music = null;
		}
	}
}
