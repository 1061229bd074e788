/*
 * Drives the HUD through one long scripted run and prints a snapshot after each step. Level
 * unloads the engine, builds a fresh HudScene into the shared field and takes off. Each Show then
 * advances the frame loop by whole frames and prints the HUD's texts, fills, crosshair, shown
 * panels, playing sounds, saved prefs and active scene. After the level steps, the menu back
 * button and the intro chain tween are run the same way, each on a freshly reset engine.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Plays the engine's part: builds the level's HUD scene, runs frames, raises the game's events and prints what the HUD shows.</summary>
public static class Program
{
	/// <summary>
	/// Replaced by every Level call; Show always reads the scene built last.
	/// </summary>
	static HudScene scene;

	public static void Main()
	{
		Level(Missions.Destroy_6_Enemies, "Level1", "one-goal briefing");
		Level(Missions.Destroy_3_Tankers_And_Destroy_4_Ships, "Level1", "two-goal briefing");
		// The sender carries the payload as a boxed number, as with every AceEvents field raised
		// below.
		AceEvents.AddScore(3, null);
		AceEvents.AddCoins(2, null);
		// HudScene.Frame runs exactly one frame, because Run truncates seconds / Frame to whole
		// frames.
		Show("score +3 and coins +2, one frame later", HudScene.Frame);
		Show("one second later", 1f);
		// An enemy script counts its kill before it raises the event.
		scene.Controller.DestroyedTankerCount++;
		AceEvents.OnEnemyDestroyed(null, null);
		Show("a tanker destroyed");
		// The static health fraction is set directly; the next Show runs sixteen frames for the
		// bars to move.
		GameController.PlayerRemainingHealth = 0.5f;
		Show("hit down to half health, one second later", 1f);
		AceEvents.OnPlayerHealthPickup(null, null);
		Show("health picked up");
		Show("four seconds later", 4f);
		AceEvents.UpdateHeightUi(0f, null);
		Show("height 0");
		AceEvents.UpdateHeightUi(5f, null);
		Show("height 5");
		AceEvents.MissionInfoEnable(null, null);
		// The tests expect this 4.6 s to show as "Time       5".
		AceEvents.MisionInfoTimeSet(4.6f, null);
		Show("out of the mission area, 4.6 s left");
		AceEvents.MissionInfoDisable(null, null);
		AceEvents.isEnemyOnSight(true, null);
		Show("back in the area, an enemy in sight, three seconds later", 3f);
		AceEvents.isEnemyOnSight(false, null);
		Show("enemy out of sight, three seconds later", 3f);
		AceEvents.BulletsLoad(1f, null);
		AceEvents.MissileLoad(1f, null);
		Show("gun and missile fired, one frame later", HudScene.Frame);
		Show("one second later", 1f);
		// Press makes a new object named after the button each time, so the press needs no object
		// of the HUD.
		HudScene.Press("pause");
		Show("pause pressed");
		HudScene.Press("Resume");
		Show("resume pressed");
		AceEvents.OnMissionComplete(null, null);
		Show("mission complete");
		// The key counts as down only during the next frame; Show runs that one frame and the
		// frame loop then clears it.
		Input.Press(KeyCode.Mouse0);
		Show("screen tapped", HudScene.Frame);
		HudScene.Press("NextLevel");
		Show("next level pressed");
		Level(Missions.Destroy_2_Boss, "Level2", "the next level's briefing");
		AceEvents.OnGameEnd(null, null);
		Show("game over, one second later", 1f);
		Show("two seconds later", 2f);
		HudScene.Press("retry");
		Show("retry pressed");
		Level(Missions.Destroy_2_Boss, "Level2", "the level again");
		HudScene.Press("home");
		Show("home pressed");

		// Reset deactivates every object, so OnDisable detaches handlers such as the sound
		// manager's, and sets time back to 0.
		EngineLoop.Reset();
		var menus = new MenuScene();
		Console.WriteLine($"== menu scene, level select open\n  {menus}");
		HudScene.Press("BackButton");
		Console.WriteLine($"== on-screen back button pressed\n  {menus}");
		// Escape is read in Update, so one frame has to run before printing.
		Input.Press(KeyCode.Escape);
		EngineLoop.RunFrame(HudScene.Frame);
		Console.WriteLine($"== Escape on the main menu\n  {menus}");
		Input.Press(KeyCode.Escape);
		EngineLoop.RunFrame(HudScene.Frame);
		Console.WriteLine($"== Escape on the quit menu\n  {menus}");

		EngineLoop.Reset();
		var intro = new IntroScene(0.5f);
		// After the first frame, 0.4375 s is seven frames more, so the printed times are 0.0625,
		// 0.5, then every half second up to 3.
		foreach (float seconds in new[] { HudScene.Frame, 0.4375f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f }) {
			HudScene.Run(seconds);
			Console.WriteLine($"== intro at {Time.time} s\n  {intro}");
		}
	}

	static void Level(Missions mission, string level, string step)
	{
		// Unloads the previous level first; the stub's PlayerPrefs are not cleared, so saved coins
		// and score carry over into the printouts.
		EngineLoop.Reset();
		scene = new HudScene(mission, level);
		scene.TakeOff();
		// Scripts' Start runs only inside a frame, so one frame passes before the briefing is
		// printed.
		Show(step, HudScene.Frame);
	}

	/// <summary>
	/// With the default 0 no frame runs, and the printout shows what the event handlers did at
	/// once.
	/// </summary>
	static void Show(string step, float seconds = 0f)
	{
		HudScene.Run(seconds);
		Ace_InGameUiController hud = scene.Hud;
		// Walks every GameObject field of the HUD and keeps the names of the ones active.
		var shown = typeof(Ace_InGameUiController).GetFields().Where(f => f.FieldType == typeof(GameObject))
			.Select(f => (GameObject)f.GetValue(hud)).Where(o => o.activeSelf).Select(o => o.name);
		var playing = scene.Sounds.Sources.Where(s => s.isPlaying).Select(s => s.gameObject.name);
		Console.WriteLine($"== {step}\n  {hud.MissionTargetStatus.text}: {hud.MissionInfo.text} {hud.DestroyEnemytext.text}{hud.TotalEnemiestext.text}"
			+ $", {hud.MissionInfo_1.text} {hud.DestroyEnemytext_1.text}{hud.TotalEnemiestext_1.text}; score {hud.ScoreText.text}, coins {hud.CoinsText.text}"
			+ $", missiles {hud.MissileCountText.text}, area '{hud.OutOfMissionAreaDisplaytext.text}'"
			+ $"\n  health {hud.HealthMainFill.fillAmount:0.###} trailing {hud.HealthSecondaryFill.fillAmount:0.###}, height {hud.heightUi.value:0.###}"
			+ $", gun {hud.bulletfirefillimage.fillAmount:0.###} loaded {Ace_InGameUiController.bulletsLoaded}"
			+ $", missile {hud.Missilefirefillimage.fillAmount:0.###} refilling {Ace_InGameUiController.isMissileLoaded}"
			+ $"\n  crosshair {hud.TargetImage.color} scale {hud.TargetImage.rectTransform.localScale}, blur {scene.Blur.enabled}"
			+ $"\n  shown: {string.Join(", ", shown)}; playing: {string.Join(", ", playing)}"
			+ $"\n  saved coins {PlayerPrefs.GetInt("CollectedCoins")} score {PlayerPrefs.GetInt("InGameScore")}"
			+ $" LoadLevel '{PlayerPrefs.GetString("LoadLevel")}'; scene {SceneManager.GetActiveScene().name}");
	}
}
