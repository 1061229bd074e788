using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The in-mission HUD in the example's level scene, run through the frame loop.</summary>
public class HudTests
{
	const float Frame = 0.0625f;

	public HudTests()
	{
		EngineLoop.Reset();
	}

	static Ace_InGameUiController Start(Missions mission)
	{
		var scene = new HudScene(mission);
		scene.TakeOff();
		EngineLoop.RunFrame(Frame);
		return scene.Hud;
	}

	[Theory]
	[InlineData(Missions.Destroy_6_Towers, "Destroy 6 Towers", "Destroy Towers", " / 6", false)]
	[InlineData(Missions.Destroy_3_Tankers_And_Destroy_4_Ships, "Destroy 3 Tankers And Destroy 4 Ships", "Destroy Tanker", " / 3", true)]
	public void BriefingShowsTheMissionAndItsSecondTaskRowOnlyForTwoGoals(Missions mission, string target, string info, string total, bool secondRow)
	{
		Ace_InGameUiController hud = Start(mission);
		Assert.Equal(target, hud.MissionTargetStatus.text);
		Assert.Equal(info, hud.MissionInfo.text);
		Assert.Equal(total, hud.TotalEnemiestext.text);
		Assert.Equal(secondRow, hud.DuelTaskTextInfo.activeSelf);
		Assert.True(hud.AceelMenu.activeSelf);
	}
}
