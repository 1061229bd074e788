/*
 * Checks the HUD by raising AceEvents on a freshly built HudScene and asserting on its fields
 * after whole frames of 1/16 s. xUnit makes a new instance per test, so the constructor resets the
 * engine first. Start then builds the scene, takes off and runs the one frame in which scripts'
 * Start runs. HudScene.Run cuts each time span down to whole frames, for example 0.9375 s to 15
 * frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The in-mission HUD in the example's level scene, driven by the game's events through the frame loop.</summary>
public class HudTests
{
	HudScene scene;
	Ace_InGameUiController hud;

	public HudTests()
	{
		// The engine's objects, Time, AceEvents and the HUD's static flags are shared by all
		// tests, which is why parallel runs are turned off; Reset deactivates the last test's
		// objects so their OnDisable can detach.
		EngineLoop.Reset();
		// One theory assigns a handler to this field and Reset does not clear it, so it would
		// still set canShowRewardAd in later tests.
		AceEvents.CheckIfVideoAvailable = null;
	}

	void Start(Missions mission = Missions.Destroy_3_Tankers_And_Destroy_4_Ships)
	{
		scene = new HudScene(mission);
		scene.TakeOff();
		hud = scene.Hud;
		EngineLoop.RunFrame(HudScene.Frame);
	}

	/// <summary>
	/// Indexes follow HudScene's Sources order: 0 is BG_MUSIC, 1 GunLoop, 2 Click.
	/// </summary>
	bool Playing(int source)
	{
		return scene.Sounds.Sources[source].isPlaying;
	}

	[Theory]
	[InlineData(Missions.Destroy_6_Towers, "Destroy 6 Towers", "Destroy Towers", " / 6", false)]
	[InlineData(Missions.Destroy_3_Tankers_And_Destroy_4_Ships, "Destroy 3 Tankers And Destroy 4 Ships", "Destroy Tanker", " / 3", true)]
	public void BriefingShowsTheMissionAndTheSecondTaskRowOnlyForTwoGoals(Missions mission, string target, string info, string total, bool secondRow)
	{
		Start(mission);
		Assert.Equal(target, hud.MissionTargetStatus.text);
		Assert.Equal(info, hud.MissionInfo.text);
		Assert.Equal(total, hud.TotalEnemiestext.text);
		// The second task row is expected only for missions with two goals.
		Assert.Equal(secondRow, hud.DuelTaskTextInfo.activeSelf);
		Assert.True(hud.AceelMenu.activeSelf);
	}

	[Fact]
	public void ScoreAndCoinsCountUpToAHundredTimesThePayloads()
	{
		Start();
		AceEvents.AddScore(3, null);
		AceEvents.AddCoins(2, null);
		EngineLoop.RunFrame(HudScene.Frame);
		// One frame in, the score must lie strictly between 0 and 300, so it counts up rather than
		// jumping.
		Assert.InRange(int.Parse(hud.ScoreText.text), 1, 299);
		HudScene.Run(1f);
		// Sixteen frames later the texts stand at 3 × 100 and 2 × 100.
		Assert.Equal("300", hud.ScoreText.text);
		Assert.Equal("200", hud.CoinsText.text);
	}

	[Theory]
	[InlineData(Missions.Destroy_6_Enemies, "3", "")]
	[InlineData(Missions.Destroy_3_Tankers_And_Destroy_4_Ships, "2", "1")]
	public void DestroyedEnemiesShowTheControllersCounts(Missions mission, string first, string second)
	{
		Start(mission);
		scene.Controller.DestroyedTankerCount = 2;
		scene.Controller.DestroyedShipCount = 1;
		scene.Controller.DestroyedBossCount = 4;
		AceEvents.OnEnemyDestroyed(null, null);
		// For the one-goal mission the expected 3 is the tanker and ship counts, 2 + 1, without
		// the boss count of 4; the two-goal rows show 2 and 1 alone.
		Assert.Equal(first, hud.DestroyEnemytext.text);
		Assert.Equal(second, hud.DestroyEnemytext_1.text);
		Assert.Equal(mission == Missions.Destroy_6_Enemies ? 3 : 0, scene.Controller.DestroyedEnemiesCount);
	}

	[Fact]
	public void HealthBarsEaseTowardTheRemainingHealthWithTheTrailingOneBehind()
	{
		Start();
		GameController.PlayerRemainingHealth = 0.5f;
		// Four frames: the main bar is expected at the new health while the trailing bar still
		// lies between 0.8 and 0.99.
		HudScene.Run(0.25f);
		Assert.Equal(0.5f, hud.HealthMainFill.fillAmount, 0.01f);
		Assert.InRange(hud.HealthSecondaryFill.fillAmount, 0.8f, 0.99f);
		HudScene.Run(10f);
		Assert.Equal(0.5f, hud.HealthSecondaryFill.fillAmount, 0.01f);
	}

	[Fact]
	public void HealthPickupNoticeHidesAfterFourSeconds()
	{
		Start();
		AceEvents.OnPlayerHealthPickup(null, null);
		// The event comes at 0.0625 s, so 63 frames reach 4.0 s with the notice still up, and the
		// 64th frame, four seconds after the event, hides it.
		HudScene.Run(3.9375f);
		Assert.True(hud.HealthPickUpMenu.activeSelf);
		HudScene.Run(HudScene.Frame);
		Assert.False(hud.HealthPickUpMenu.activeSelf);
	}

	[Theory]
	[InlineData(0f, 0.5135f)]
	[InlineData(5f, 0.089f)]
	[InlineData(-5f, 0.938f)]
	public void HeightSliderMapsHeightIntoItsBand(float height, float slider)
	{
		Start();
		AceEvents.UpdateHeightUi(height, null);
		Assert.Equal(slider, hud.heightUi.value, 0.0001f);
	}

	[Fact]
	public void OutOfAreaWarningShowsTheRoundedCountdown()
	{
		Start();
		AceEvents.MissionInfoEnable(null, null);
		AceEvents.MisionInfoTimeSet(4.6f, null);
		Assert.True(hud.OutOfMissionAreaDisplay.activeSelf);
		// 4.6 is expected rounded to 5, with the label's fixed spacing kept.
		Assert.Equal("Time       5", hud.OutOfMissionAreaDisplaytext.text);
		AceEvents.MissionInfoDisable(null, null);
		Assert.False(hud.OutOfMissionAreaDisplay.activeSelf);
	}

	[Fact]
	public void CrosshairIsRedAndBiggerWithAnEnemyInSight()
	{
		Start();
		AceEvents.isEnemyOnSight(true, null);
		HudScene.Run(3f);
		// Assert.Equal compares all four Color fields exactly, so the alpha must land on 0.5.
		Assert.Equal(new Color(1f, 0f, 0f, 0.5f), hud.TargetImage.color);
		Assert.Equal(0.8f, hud.TargetImage.rectTransform.localScale.x, 0.01f);
		AceEvents.isEnemyOnSight(false, null);
		HudScene.Run(3f);
		Assert.Equal(new Color(0f, 0f, 0f, 0.5f), hud.TargetImage.color);
		Assert.Equal(0.6f, hud.TargetImage.rectTransform.localScale.x, 0.01f);
	}

	[Fact]
	public void FiringDrainsTheReloadBarsAndTheyRefillOnceEmpty()
	{
		Start();
		Assert.True(Ace_InGameUiController.bulletsLoaded);
		AceEvents.BulletsLoad(0.5f, null);
		EngineLoop.RunFrame(HudScene.Frame);
		// The fill is clamped to 0..1 by the Image stub, so the bar reads exactly as expected,
		// never past full.
		Assert.Equal(0.5f, hud.bulletfirefillimage.fillAmount);
		AceEvents.BulletsLoad(0.5f, null);
		AceEvents.MissileLoad(1f, null);
		Assert.Equal("100", hud.MissileCountText.text);
		EngineLoop.RunFrame(HudScene.Frame);
		Assert.False(Ace_InGameUiController.bulletsLoaded);
		Assert.True(Ace_InGameUiController.isMissileLoaded);
		// One frame after emptying, the bars are expected at HudScene's BulletReloadSpeed and
		// MissileReloadSpeed, 0.25 and 0.125.
		Assert.Equal(0.25f, hud.bulletfirefillimage.fillAmount);
		Assert.Equal(0.125f, hud.Missilefirefillimage.fillAmount);
		EngineLoop.RunFrames(8, HudScene.Frame);
		Assert.True(Ace_InGameUiController.bulletsLoaded);
		Assert.False(Ace_InGameUiController.isMissileLoaded);
		Assert.Equal(1f, hud.Missilefirefillimage.fillAmount);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void GameEndSavesAndHidesTheHudThenOffersTheRewardVideoOrTheEndMenu(bool rewardVideo)
	{
		Start();
		AceEvents.CheckIfVideoAvailable = (sender, args) => Ace_InGameUiController.canShowRewardAd = rewardVideo;
		AceEvents.AddScore(2, null);
		AceEvents.OnGameEnd(null, null);
		// Fifteen frames, 0.9375 s, leave the HUD up; the sixteenth frame, one second after the
		// event, is expected to hide it.
		HudScene.Run(0.9375f);
		Assert.True(hud.HudMenu.activeSelf);
		HudScene.Run(HudScene.Frame);
		Assert.False(hud.HudMenu.activeSelf || Playing(0) || Playing(1));
		Assert.True(scene.Blur.enabled);
		// 200 is the score payload of 2 times 100.
		Assert.Equal(200, PlayerPrefs.GetInt("InGameScore"));
		Assert.False(hud.GameEndMenu.activeSelf || hud.watchvedio.activeSelf);
		// Another 32 frames, after which exactly one of the reward video and the end menu is
		// expected.
		HudScene.Run(2f);
		Assert.Equal(rewardVideo, hud.watchvedio.activeSelf);
		Assert.Equal(!rewardVideo, hud.GameEndMenu.activeSelf);
	}

	[Fact]
	public void MissionCompleteDisablesHealthAndTheNextTapShowsTheLevelFinishMenu()
	{
		Start();
		AceEvents.AddCoins(1, null);
		AceEvents.OnMissionComplete(null, null);
		Assert.True(hud.PreMissionComplete.activeSelf);
		Assert.False(scene.PlayerHealth.enabled || Playing(1));
		Assert.True(Playing(0));
		// The tap is seen only during the next frame, which RunFrame then runs.
		Input.Press(KeyCode.Mouse0);
		EngineLoop.RunFrame(HudScene.Frame);
		Assert.True(hud.LevelFinishMenu.activeSelf);
		Assert.False(hud.PreMissionComplete.activeSelf || hud.HudMenu.activeSelf || Playing(0));
		Assert.True(scene.Blur.enabled);
		Assert.Equal(100, PlayerPrefs.GetInt("CollectedCoins"));
	}

	[Fact]
	public void PauseBlursAndStopsTheMusicAndResumeUndoesIt()
	{
		Start();
		HudScene.Press("pause");
		Assert.True(scene.Blur.enabled);
		Assert.False(Playing(0));
		HudScene.Press("Resume");
		Assert.False(scene.Blur.enabled);
		Assert.True(Playing(0));
	}

	[Theory]
	[InlineData("retry", "Level1", "Level1")]
	[InlineData("home", "MainMenu", "MainMenu")]
	[InlineData("NextLevel", "2", "Level2")]
	public void LevelButtonsStoreTheSceneAndTheLoadingMenuLoadsIt(string button, string stored, string loaded)
	{
		Start();
		// The game end menu is shown first, so the test can check that the press hides it.
		hud.GameEndMenu.SetActive(true);
		HudScene.Press(button);
		// NextLevel is expected to store the build index "2"; the others store a scene name.
		Assert.Equal(stored, PlayerPrefs.GetString("LoadLevel"));
		Assert.False(hud.GameEndMenu.activeSelf);
		// HudScene created the loading menu inactive with a LevelLoader on it, so showing it runs
		// LevelLoader's OnEnable, which loads the stored scene checked next.
		Assert.True(hud.LoadingMenu.activeSelf);
		Assert.Equal(loaded, SceneManager.GetActiveScene().name);
	}
}
