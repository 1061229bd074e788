// Stand-in for the Unity engine's UI, event system and scene manager, written for this project from what its
// scripts call; it is not Unity. Nothing is drawn and no scene content is loaded.

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Image : MonoBehaviour
	{
		float fill = 1f;
		public Color color = new Color(1f, 1f, 1f, 1f);

		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp(value, 0f, 1f); }
		}

		/// <summary>The object must be made with typeof(RectTransform), as UI objects are.</summary>
		public RectTransform rectTransform => (RectTransform)transform;

		/// <summary>There is no renderer to fade over time: the colour takes the alpha at once.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			color.a = alpha;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The scene names in build order, set by the host.</summary>
		public static string[] scenesInBuild = new string[0];
		static Scene active;

		public static Scene GetActiveScene()
		{
			return active;
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(System.Array.IndexOf(scenesInBuild, sceneName));
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= scenesInBuild.Length) {
				Debug.Log("Scene " + sceneBuildIndex + " is not in the build");
				return;
			}
			active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
		}
	}
}
