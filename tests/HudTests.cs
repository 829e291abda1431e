/*
 * Drives StarsBar and Score through a GameManager over the frame loop, using the default 120 s
 * limit and star times of 30, 60 and 90 unless a test changes the config. Each test gets its own
 * manager, car and three-star bar, whose fields are set after the bar has woken.
 */
using System.Linq;
using ParkingGame.GameConfiguration;
using ParkingGame.Gameplay;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	readonly GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
	readonly GameObject car = new GameObject("Car");
	readonly StarsBar bar = new GameObject("StarsBar").AddComponent<StarsBar>();

	public HudTests()
	{
		bar.elapsedTime = bar.gameObject.AddComponent<exSpriteFont>();
		bar.stars = Enumerable.Range(0, 3).Select(i => new StarsBar.Star { starAnimation = new GameObject("Star").AddComponent<GameObjectAnimation>(),
			starOn = new GameObject("On"), starOff = new GameObject("Off") }).ToArray();
	}

	[Fact]
	public void StarsBarCountsDownBlinksTheCurrentStarAndTurnsItOffPastItsTime()
	{
		game.LoadLevel(car);
		game.StartGame();
		// 104 frames are 26 s, and 120 − 26 = 94 s, which is formatted as 01:34.
		Run(104);
		Assert.Equal("01:34", bar.elapsedTime.text);
		Assert.True(bar.stars[2].starAnimation.IsPlaying);
		// The clock is now at 30.25 s, just past the first star time.
		Run(17);
		Assert.Equal(new[] { true, true, false }, bar.stars.Select(s => s.starOn.activeSelf));
		Run(4);
		Assert.False(bar.stars[2].starAnimation.IsPlaying);
		Assert.Equal(0.5f, bar.stars[2].starAnimation.CurrentTime);
		game.LoadLevel(car);
		Assert.All(bar.stars, s => Assert.True(s.starOn.activeSelf && !s.starOff.activeSelf));
	}

	[Fact]
	public void StarsBarFollowsTheTimeFlowAndScoringMode()
	{
		TimeSettings time = GameConfigDataManager.Instance.Config.TimeSettings;
		time.TimeFlow = TimeFlow.Increase;
		game.LoadLevel(car);
		game.StartGame();
		game.AddPenalty(10f);
		// Five seconds of frames plus the 10 s penalty count up to 15 s.
		Run(20);
		Assert.Equal("00:15", bar.elapsedTime.text);
		time.TimeFlow = TimeFlow.Decrease;
		time.TimeLimit = 0f;
		game.LoadLevel(car);
		Run(4);
		Assert.Equal("NO LIMIT", bar.elapsedTime.text);
		GameConfigDataManager.Instance.Config.ScoringMode = ScoringMode.Comfort;
		game.LoadLevel(car);
		Assert.False(bar.gameObject.activeSelf);
	}

	[Fact]
	public void ScoreKeepsEachStarUpToItsTimeAndTellsTheShareOfItsWindowLeft()
	{
		game.LoadLevel(car);
		// Used time equal to a star time still keeps the star, because the count needs strictly
		// more.
		game.AddPenalty(30f);
		Assert.Equal(3, game.Score.CalculateStarsCount());
		game.AddPenalty(15f);
		Assert.Equal(2, game.Score.CalculateStarsCount());
		// 45 s lies in the 30–60 window: (60 − 45) / 30 = 0.5.
		Assert.Equal(0.5f, game.Score.CalculateStarsLimit());
		game.AddPenalty(50f);
		Assert.Equal(0, game.Score.CalculateStarsCount());
		Assert.Equal(0f, game.Score.CalculateStarsLimit());
		// 125 s is now used against a 120 s limit, and TimeLeft floors at zero.
		game.AddPenalty(30f);
		Assert.Equal(0f, game.TimeLeft);
	}
}
