using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A menu scene's part for the back button: level select open over the main menu, a quit menu, the click sound.</summary>
public class MenuScene
{
	public GameObject MainMenu = new GameObject("MainMenu"), LevelSelect = new GameObject("LevelSelect");
	public GameObject QuitMenu = new GameObject("QuitMenu"), BackButton = new GameObject("BackButton");
	public AudioSource Click = new GameObject("Click").AddComponent<AudioSource>();

	public MenuScene()
	{
		MainMenu.SetActive(false);
		QuitMenu.SetActive(false);
		new GameObject("SoundManager").AddComponent<AceSoundManager>().Sources = new[] { Click };
		var handler = new GameObject("BackButtonHandler").AddComponent<BackButtonHandler>();
		handler.backButton = BackButton;
		handler.QuitMenu = QuitMenu;
		handler.MenusCombinations = new[] {
			new ActivateAndDeactivateMenu { DeactivateMenu = LevelSelect, ActivateMenu = MainMenu, isDisable = true },
			new ActivateAndDeactivateMenu { DeactivateMenu = MainMenu, ActivateMenu = QuitMenu }
		};
	}

	public override string ToString()
	{
		var shown = new[] { MainMenu, LevelSelect, QuitMenu, BackButton }.Where(o => o.activeSelf).Select(o => o.name);
		return $"shown: {string.Join(", ", shown)}; click playing {Click.isPlaying}; quit asked {Application.quitRequested}";
	}
}

/// <summary>An intro scene's part for the chain tween: a panel holding the tweened chain, and a black background.</summary>
public class IntroScene
{
	public GameObject Panel = new GameObject("IntroPanel");
	public ChainTween Chain = new GameObject("Chain").AddComponent<ChainTween>();
	public Image Background = new GameObject("BlackBg", typeof(RectTransform)).AddComponent<Image>();

	public IntroScene(float delayToRight)
	{
		Chain.transform.parent = Panel.transform;
		Chain.tween = Chain.gameObject.AddComponent<AceTweener>();
		Chain.delayToRight = delayToRight;
		Chain.blackBg = Background.gameObject;
		Background.color = Color.black;
	}

	public override string ToString()
	{
		return $"chain at {Chain.transform.localPosition}, background {Background.color}, panel shown {Panel.activeSelf}";
	}
}
