using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Does the level scene's part for the in-mission HUD: the camera with its blur, the game controller, the sound
/// manager and the HUD, each of its object, text, image and slider fields wired to an object named after it.
/// </summary>
public class HudScene
{
	/// <summary>The frame time the example and the tests run at: sixteen frames a second.</summary>
	public const float Frame = 0.0625f;
	public GameController Controller;
	public Ace_InGameUiController Hud;
	public AceSoundManager Sounds;
	public BlurOptimized Blur;
	public HealthController PlayerHealth;

	public HudScene(Missions mission, string level = "Level1")
	{
		SceneManager.scenesInBuild = new[] { "MainMenu", "Level1", "Level2" };
		SceneManager.LoadScene(level);
		Blur = new GameObject("Main Camera", typeof(Camera)).AddComponent<BlurOptimized>();
		Blur.enabled = false;
		Controller = new GameObject("GameController").AddComponent<GameController>();
		Controller.PresentMission = mission;
		Sounds = new GameObject("SoundManager").AddComponent<AceSoundManager>();
		Sounds.Sources = new[] { Sound("BG_MUSIC"), Sound("GunLoop"), Sound("Click") };
		PlayerHealth = new GameObject("Player").AddComponent<HealthController>();
		var hudObject = new GameObject("InGameUi");
		hudObject.SetActive(false);
		Hud = hudObject.AddComponent<Ace_InGameUiController>();
		foreach (FieldInfo field in typeof(Ace_InGameUiController).GetFields()) {
			if (field.FieldType == typeof(GameObject)) {
				var panel = new GameObject(field.Name);
				panel.SetActive(false);
				field.SetValue(Hud, panel);
			} else if (field.FieldType.Namespace == "UnityEngine.UI") {
				field.SetValue(Hud, new GameObject(field.Name, typeof(RectTransform)).AddComponent(field.FieldType));
			}
		}
		Hud.CurveIncrement = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
		Hud.BulletReloadSpeed = 0.25f;
		Hud.MissileReloadSpeed = 0.125f;
		Hud.LoadingMenu.AddComponent<LevelLoader>();
		hudObject.SetActive(true);
	}

	/// <summary>What the level does at take-off: the HUD panel shows, the music and the gun loop play.</summary>
	public void TakeOff()
	{
		Hud.HudMenu.SetActive(true);
		AceEvents.playloopsounds("BG_MUSIC", null);
		AceEvents.playloopsounds("GunLoop", null);
	}

	public static void Run(float seconds)
	{
		EngineLoop.RunFrames((int)(seconds / Frame), Frame);
	}

	/// <summary>A tap on an on-screen button of that name, as the event system would send it.</summary>
	public static void Press(string buttonName)
	{
		new GameObject(buttonName).AddComponent<AceButton>().OnPointerDown(new PointerEventData());
	}

	static AudioSource Sound(string name)
	{
		return new GameObject(name).AddComponent<AudioSource>();
	}
}
