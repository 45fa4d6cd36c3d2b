/*
 * Plays GameScene frame by frame and checks the tutorial's arrows and texts, hiding them on pause
 * or stop, the magnet power-up and the wall check. RunTo turns a terrain part into a frame count
 * from the runner's current z, so these tests rely on the runner moving 2 units a frame, 10 units
 * a part.
 */
using UnityEngine;
using Xunit;

public class GameTests : PlayTest
{
	/// <summary>
	/// The runner covers 2 units a frame, a terrain part every 5 frames.
	/// </summary>
	private static void RunTo(int part)
	{
		// Example: from z 150, RunTo(30) runs 30 * 5 - 75 = 75 frames, reaching z 300; the cast
		// drops any fraction of z / 2.
		Host.Frames(part * 5 - (int)(PersonController.PlayerPosition.z / 2));
	}

	private static GUITexture Arrow
	{
		get { return Find("TutorialArrow").GetComponent<GUITexture>(); }
	}

	private static GUITexture Text
	{
		get { return Find("TutorialText").GetComponent<GUITexture>(); }
	}

	[Fact]
	public void TheTutorialShowsItsArrowsAndTextsThenEnds()
	{
		Open("GameScene");
		RunTo(15);
		Assert.Equal("Tutorial/text_11", Text.texture.name);
		// The texture has changed by part 15, but its alpha is checked only after 15 more frames.
		Host.Frames(15);
		Assert.True(Text.color.a > 0);

		RunTo(30);
		Assert.Equal("Tutorial/arrow_13", Arrow.texture.name);
		Host.Frames(15);
		Assert.True(Arrow.color.a > 0);
		RunTo(112);
		Assert.Equal("Tutorial/text_12", Text.texture.name);
		Assert.Equal("Tutorial/arrow_14", Arrow.texture.name);

		RunTo(339);
		Assert.True(PersonController.stopped);
		// The default of 1 makes this pass only if the game wrote Tutorial as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial", 1));
		Open("GameScene");
		Assert.False(GameController.IsTutorial);
	}

	[Fact]
	public void TheArrowAppearsTenPartsBeforeItsObstacleAndFadesOutAtItsStop()
	{
		// The expected arrow offsets grow with the screen height over 910: on 960 pixels 0.3
		// becomes about 0.3165, so x is about 0.6835.
		float scale = 960f / 910;
		Open("GameScene");
		// Part 29 plus 5 frames is part 30, where arrow_13 shows; one frame earlier the arrow is
		// still at x 0.
		RunTo(29);
		Host.Frames(4);
		Assert.Equal(0f, Arrow.transform.position.x);
		Host.Frames(1);
		Assert.Equal(1 - 0.3f * scale, Arrow.transform.position.x, 0.001f);
		Host.Frames(6);
		// Six frames later alpha is 0.4, give or take 0.01; 25 more bring it to 0 at its stop, x =
		// 1 - 0.9 * 960 / 910, about 0.0505.
		Assert.Equal(0.4f, Arrow.color.a, 0.01f);
		Host.Frames(25);
		Assert.Equal(0f, Arrow.color.a);
		Assert.Equal(1 - 0.9f * scale, Arrow.transform.position.x, 0.001f);
	}

	[Fact]
	public void TheNextArrowComesWhenTheLastEndsOffItsStopByRounding()
	{
		// At 800 pixels the scale is 800 / 910, about 0.879, so the arrow ends off its stop by
		// rounding; the next arrow must still replace it by part 112.
		Screen.height = 800;
		Open("GameScene");
		RunTo(112);
		Assert.Equal("Tutorial/arrow_14", Arrow.texture.name);
	}

	[Fact]
	public void PausedOrStoppedHidesTheTutorial()
	{
		Open("GameScene");
		RunTo(16);
		Assert.True(Text.color.a > 0);
		float z = PersonController.PlayerPosition.z;

		Host.Key(KeyCode.Escape);
		Assert.Equal(0f, Text.color.a);
		Assert.Equal(z, PersonController.PlayerPosition.z);
		Host.Key(KeyCode.Escape);
		Assert.True(Text.color.a > 0);

		// Setting the flag directly is enough; one frame later the text must be hidden.
		PersonController.stopped = true;
		Host.Frames(1);
		Assert.Equal(0f, Text.color.a);
	}

	[Fact]
	public void TheMagnetPullsNearBottlesWhileItLasts()
	{
		Open("GameScene");
		// Forty frames, z 80, are too few for the pickup; by part 11 the magnet is held and its
		// pickup object is inactive.
		Host.Frames(40);
		Assert.False(PersonController.Instance.IsPowerUp(PowerUp.PowerUpType.GoldenStaff));
		RunTo(11);
		Assert.True(PersonController.Instance.IsPowerUp(PowerUp.PowerUpType.GoldenStaff));
		Assert.False(Find("Magnet").activeSelf);

		RunTo(16);
		// By part 16 the near bottle has been pulled within 3 units of the runner, while the one
		// 20 units aside stays put.
		Assert.True(Vector3.Distance(Find("WineBottle").transform.position, PersonController.PlayerPosition) < 3);
		Assert.Equal(new Vector3(20, 0, 160), Find("WineBottleAside").transform.position);

		// At part 85, z 850, the magnet has run out, so the bottle at z 800 was never pulled.
		RunTo(85);
		Assert.False(PersonController.Instance.IsPowerUp(PowerUp.PowerUpType.GoldenStaff));
		Assert.Equal(new Vector3(3, 0, 800), Find("WineBottleFar").transform.position);
	}

	[Fact]
	public void TheMagnetLastsLongerAtAHigherStoreLevel()
	{
		// A higher GoldenStaffLevel keeps the magnet active at part 85, so the far bottle is
		// pulled from its place.
		PlayerPrefs.SetInt("GoldenStaffLevel", 5);
		Open("GameScene");
		RunTo(85);
		Assert.True(PersonController.Instance.IsPowerUp(PowerUp.PowerUpType.GoldenStaff));
		Assert.NotEqual(new Vector3(3, 0, 800), Find("WineBottleFar").transform.position);
	}

	[Fact]
	public void OnlyTheWallIsAWall()
	{
		Open("GameScene");
		Assert.True(Wall.IsWall(Find("Wall")));
		Assert.False(Wall.IsWall(Find("Runner")));
	}
}
