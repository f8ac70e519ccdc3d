using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Client.Tests
{
	// Runs the program as the Player joins it: a fresh engine, the scene table, a persistent folder of the test's own.
	public static class Game
	{
		public static string Start(int scene = 0)
		{
			Host.Reset();
			string dir = Path.Combine(Path.GetTempPath(), "client-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
			Scenes.Register();
			Host.LoadScene(scene);
			return dir;
		}

		// Steps frames of 1/30 s until the condition holds or the seconds pass; returns the game time it took.
		public static float Until(Func<bool> done, float seconds = 10f)
		{
			float start = Time.time;
			while (!done() && Time.time - start < seconds)
				Host.Frame(1f / 30f);
			Assert.True(done(), "condition not reached in " + seconds + " s of game time");
			return Time.time - start;
		}
	}
}
