// The start command: runs Jingle Moose as Unity would, one action a line from standard input
// (see README.md). Arguments: "iphone" for a phone with touches, and a window size WIDTHxHEIGHT.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		int width = 1136, height = 640;
		foreach (string arg in args)
		{
			// Arguments are lowercased first, so "IPhone" and "800X600" are accepted; a later size
			// argument overrides an earlier one.
			string[] size = arg.ToLowerInvariant().Split('x');
			if (arg.ToLowerInvariant() == "iphone")
				platform = RuntimePlatform.IPhonePlayer;
			else if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height))
				Console.WriteLine("not understood: " + arg + " (iphone, or a window size such as 1136x640)");
		}
		Host host = new Host(platform, width, height);

		string line;
		// Stops at end of input or once the game has called Application.Quit.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Sized to match words so that n[i] pairs with words[i]; n[0] stays unused.
			float[] n = new float[words.Length];
			bool numbers = true;
			// Every word after the action name must parse as an invariant-culture number, so "1,5"
			// is rejected.
			for (int i = 1; i < words.Length; i++)
				numbers &= float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
			// The key joins the name and the argument count: "hold 10 20 0.5" gives "hold/3".
			// Names match case-sensitively, and a blank line gives "", which is reported as not
			// understood.
			string action = words.Length > 0 && numbers ? words[0] + "/" + (words.Length - 1) : "";
			if (action == "wait/1")
				host.Wait(n[1]);
			else if (action == "click/2")
				host.Click(n[1], n[2]);
			else if (action == "hold/3")
				host.Hold(n[1], n[2], n[3]);
			else if (action == "escape/0")
				host.Escape();
			else if (action == "screen/0")
				Console.WriteLine("screen:\n  " + string.Join("\n  ", host.Screen()));
			else
				Console.WriteLine("not understood: " + line + " (wait S, click X Y, hold X Y S, escape, screen)");
		}
	}
}
