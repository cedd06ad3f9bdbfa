// Stand-in for the Playphone FentaNor SDK (the tournament server is not rebuilt): it prints each
// call and answers a score post by letting the player play again.
using System;

namespace Playphone.FentaNor
{
	public enum FentaNorEnvironment
	{
		Sandbox,
		Production
	}

	public static class FentaNorSDK
	{
		public static void Init(string strGameId, string strGameSecret, FentaNorEnvironment eEnvironment)
		{
			Console.WriteLine("FentaNor: Init " + strGameId + " " + eEnvironment);
		}

		public static void GameStarted()
		{
			Console.WriteLine("FentaNor: GameStarted");
		}

		public static void PostScore(int iScore, Action<bool> onPosted)
		{
			Console.WriteLine("FentaNor: PostScore " + iScore);
			onPosted(true);
		}
	}
}
