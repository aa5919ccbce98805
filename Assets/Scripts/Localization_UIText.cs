using UnityEngine;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Shows line numberString (1-based) of a language file on this object's Text, and again after the
/// language changes.
/// </summary>
public class Localization_UIText : MonoBehaviour {

	public string fileName = "Book 1";
	public int numberString = 1;

	void Start () {
		ResetLanguage ();
	}

	public void ResetLanguage () {
		GetComponent<Text>().text = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/" + fileName + ".txt")[numberString - 1];
	}
}
