// Stand-in for the parts of the Unity engine and device that the game calls (Unity can't be had here):
// the host sets the window, the platform and the frame time; nothing is rendered.
using System;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		// read by the host, which ends its frame loop
		public static bool hasQuit;

		// no browser here: the address is written to the console
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			hasQuit = true;
		}
	}

	public static class Screen
	{
		// window pixels, set by the host
		public static int width = 1136;
		public static int height = 640;
	}

	public static class Time
	{
		// set by the host each frame
		public static float deltaTime = 1f / 60f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}
