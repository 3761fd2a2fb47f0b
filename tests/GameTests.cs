using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static void Run(float seconds) {
		for (int i = 0; i < seconds * 30; i++) Engine.Frame(1 / 30f);
	}

	[Fact]
	public void SplashLoadsTheStartSceneAfterThreeSeconds() {
		Scenes.Load("Splash");
		Run(2.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("Start", Application.loadedLevelName);
	}
}
