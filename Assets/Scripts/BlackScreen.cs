using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves the level through the loading screen, which loads GlobalGame.LoadingLevel. nextLevel
/// fades the black image in first; sharplyLevel goes at once.
/// </summary>
public class BlackScreen : MonoBehaviour {

	public Image img;

	private bool fade = false;

	void Update () {
		if (fade) {
			img.color = new Vector4 (0, 0, 0, img.color.a + 0.05f);
			if (img.color.a >= 1f)
				SceneManager.LoadScene ("LevelLoading");
		}
	}

	public void nextLevel (string level) {
		GlobalGame.LoadingLevel = level;
		fade = true;
	}

	public void sharplyLevel (string level) {
		GlobalGame.LoadingLevel = level;
		SceneManager.LoadScene ("LevelLoading");
	}
}
