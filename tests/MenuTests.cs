/*
 * Drives the menu and intro scenes through the engine's frame loop with simulated button presses,
 * key presses and timed runs, then checks which objects are active, whether the click sound plays,
 * whether quit was requested, and where the chain position and background fade stand.
 */
using UnityEngine;
using Xunit;

/// <summary>The back-button handler and the chain intro in the example's menu scenes, through the frame loop.</summary>
public class MenuTests
{
	public MenuTests()
	{
		// xUnit builds a fresh instance for each test, so the loop is reset before every test.
		EngineLoop.Reset();
	}

	[Fact]
	public void BackStepsOneMenuBackAndQuitsFromTheQuitMenu()
	{
		var menus = new MenuScene();
		HudScene.Press("PlayButton");
		Assert.True(menus.LevelSelect.activeSelf);
		Assert.False(menus.Click.isPlaying);
		HudScene.Press("BackButton");
		Assert.True(menus.MainMenu.activeSelf);
		Assert.False(menus.LevelSelect.activeSelf || menus.BackButton.activeSelf || menus.QuitMenu.activeSelf);
		Assert.True(menus.Click.isPlaying);
		Input.Press(KeyCode.Escape);
		// Running one frame lets the pressed Escape take effect before the asserts.
		EngineLoop.RunFrame(HudScene.Frame);
		Assert.True(menus.QuitMenu.activeSelf);
		Assert.False(menus.MainMenu.activeSelf || Application.quitRequested);
		Input.Press(KeyCode.Escape);
		EngineLoop.RunFrame(HudScene.Frame);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ChainSlidesInThenFourScreensLeftFadesTheBackgroundAndHidesItsParent()
	{
		var intro = new IntroScene(0.5f);
		EngineLoop.RunFrame(HudScene.Frame);
		Assert.InRange(intro.Chain.transform.localPosition.x, 1f, Screen.width / 2 - 1);
		HudScene.Run(1.4375f);
		Assert.Equal(0f, intro.Chain.transform.localPosition.x);
		Assert.Equal(1f, intro.Background.color.a);
		HudScene.Run(1.25f);
		Assert.Equal(-4 * Screen.width, intro.Chain.transform.localPosition.x);
		Assert.Equal(0f, intro.Background.color.a);
		Assert.True(intro.Panel.activeSelf);
		// The panel stays active until one frame after the slide and fade have ended.
		HudScene.Run(HudScene.Frame);
		Assert.False(intro.Panel.activeSelf);
	}
}
