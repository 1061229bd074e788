using System;
using UnityEngine;

/// <summary>Plays the engine's part: builds the level's HUD scene, runs frames and prints what the HUD shows.</summary>
public static class Program
{
	public static void Main()
	{
		var scene = new HudScene(Missions.Destroy_3_Tankers_And_Destroy_4_Ships);
		scene.TakeOff();
		EngineLoop.RunFrame(0.0625f);
		Ace_InGameUiController hud = scene.Hud;
		Console.WriteLine($"briefing: {hud.MissionTargetStatus.text} | {hud.MissionInfo.text}{hud.TotalEnemiestext.text}"
			+ $" | second row shown {hud.DuelTaskTextInfo.activeSelf}: {hud.MissionInfo_1.text}{hud.TotalEnemiestext_1.text}");
	}
}
