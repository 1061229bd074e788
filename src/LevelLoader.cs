using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>On the loading menu: when shown, loads the scene stored under "LoadLevel", a number being a build index.</summary>
public class LevelLoader : MonoBehaviour
{
	void OnEnable()
	{
		string level = PlayerPrefs.GetString("LoadLevel");
		int buildIndex;
		if (int.TryParse(level, out buildIndex))
			SceneManager.LoadScene(buildIndex);
		else
			SceneManager.LoadScene(level);
	}
}
