// Stand-in for Unity's Social API, here Game Center: a sign-in service that is not rebuilt. Every call is
// written to the console and answered through its callback as failed.
using System;

namespace UnityEngine
{
	public class LocalUser
	{
		/// <summary>
		/// Here the callback runs before Authenticate returns; in Unity it runs later, once sign-in
		/// has ended.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Game Center: sign-in asked for; failed (no Game Center here)");
			callback(false);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Game Center: report " + score + " to " + board + "; failed (no Game Center here)");
			callback(false);
		}
	}
}
