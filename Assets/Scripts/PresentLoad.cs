using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class PresentLoad : MonoBehaviour
{
	public Text text;
	
	// Use this for initialization
	void Start ()
	{
		// Reads the language folder name saved by the language picker.
		GlobalGame.Language = File.ReadAllLines("Data/select")[0];
		// Shows the fourth line of Book 1.txt.
		text.text =  "AIHASTO "+File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Book 1.txt")[3];
	}
}
