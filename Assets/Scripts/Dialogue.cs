/*
 * Shows two typewriter-style speech lines, one for the speaker and one for the other side. SpeakMe
 * and SpeakOther read a line from a per-language text file into the target string and clear the
 * label. FixedUpdate then appends one character every fourth step with a pitch-varied sound, and
 * Update slowly fades a label out once it matches its target.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Dialogue : MonoBehaviour {
	
	public Text textMe;
	public Text textOther;

	public string file = "Book 2";

	private string txtMe;
	private string txtOther;

	public AudioSource auMe;
	public AudioSource auOther;
	
	private int tmTxtMe;
	private int tmTxtOther;
	
	private int iMe;
	private int iOther;

	void Awake () {
		txtMe = textMe.text;
		txtOther = textOther.text;
		textMe.color = new Vector4 (textMe.color.r, textMe.color.g, textMe.color.b, 0);
		textOther.color = new Vector4 (textOther.color.r, textOther.color.g, textOther.color.b, 0);
	}

	void Update () {
		if (textMe.text == txtMe)
			textMe.color = Vector4.Lerp (textMe.color, new Vector4 (textMe.color.r, textMe.color.g, textMe.color.b, 0), 0.01f);
		if (textOther.text == txtOther)
			textOther.color = Vector4.Lerp (textOther.color, new Vector4 (textOther.color.r, textOther.color.g, textOther.color.b, 0), 0.01f);
	}

	void FixedUpdate () {
		if (textMe.text != txtMe) {
			tmTxtMe += 1;
			// The counter resets after exceeding 3, so one character is added every four physics
			// steps.
			if (tmTxtMe > 3) {
				tmTxtMe = 0;
				textMe.text += txtMe [iMe];
				iMe += 1;
				if (txtMe != "..."){
					auMe.pitch = Random.Range(0.95f,1.05f);
					auMe.Play();
				}
			}
		}

		if (textOther.text != txtOther) {
			tmTxtOther += 1;
			if (tmTxtOther > 3) {
				tmTxtOther = 0;
				textOther.text += txtOther [iOther];
				iOther += 1;
				if (txtOther != "..."){
					auOther.pitch = Random.Range(0.95f,1.05f);
					auOther.Play();
				}
			}
		}
	}

	public void SpeakMe (int x) {
		// x is one-based: SpeakMe(1) reads the file's first line; the path combines
		// GlobalGame.Language with the current file name.
		txtMe = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/" + file + ".txt")[x-1];
		textMe.text = "";
		textMe.color = new Vector4 (textMe.color.r, textMe.color.g, textMe.color.b, 1);
		iMe = 0;
	}
	public void SpeakOther (int x) {
		txtOther = File.ReadAllLines("Data/Languages/" + GlobalGame.Language + "/" + file + ".txt")[x-1];
		textOther.text = "";
		textOther.color = new Vector4 (textOther.color.r, textOther.color.g, textOther.color.b, 1);
		iOther = 0;
	}

	public void TextFile (string fl) {
		file = fl;
	}
}
