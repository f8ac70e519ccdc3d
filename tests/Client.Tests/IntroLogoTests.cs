/*
 * Checks that the intro logo's tween has stopped once level 1 loads, and that the load came within
 * the tween's duration plus delay and half a second.
 */
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	public class IntroLogoTests
	{
		[Fact]
		public void LogoTweenEndsThenPatchSceneLoads()
		{
			Game.Start(0);
			UITweener tween = GameObject.Find("Intro_Logo").GetComponent<Intro_Logo>()._twAsia;

			float took = Game.Until(() => Application.loadedLevel == 1);

			Assert.False(tween.enabled);
			Assert.InRange(took, tween.duration, tween.duration + tween.delay + 0.5f);
		}
	}
}
