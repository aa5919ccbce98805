/*
 * Lets the player cycle through the languages listed in Data/Languages/Languages.txt, showing each
 * language's flag on this object's Image. Start builds one sprite per listed language from that
 * language's flg.png and selects the entry that matches GlobalGame.Language. Update turns
 * horizontal input into single Right or Left steps, which wrap at either end. Each step sets
 * GlobalGame.Language, writes the name to Data/select and asks textT to reload its text.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class LanguageGame : MonoBehaviour
{
	Image flg;
	Sprite[] sprites;
	string [] languagesString;

	/// <summary>
	/// Latch that allows one step per push; it is rearmed only when the horizontal axis returns
	/// exactly to zero.
	/// </summary>
	bool KeyUp;
	int NumberSelect;



	public  Localization_UIText textT;

	// Use this for initialization
	void Start ()
	{
		flg = GetComponent<Image>();
		sprites = new Sprite[File.ReadAllLines("Data/Languages/Languages.txt").Length];
		languagesString = File.ReadAllLines("Data/Languages/Languages.txt");

		for(int i=0; i<sprites.Length;i++)
		{
			Texture2D texture = new Texture2D(20,12);
			texture.LoadImage(File.ReadAllBytes("Data/Languages/"+languagesString[i]+"/flg.png"));
			sprites[i] = Sprite.Create(texture,
			              	           new Rect(0f,0f,texture.width,texture.height),
			                           new Vector2(0f,0f));

			if(GlobalGame.Language == languagesString[i])
			{
				// If no line matches, NumberSelect stays at 0 and the first language is shown.
				NumberSelect = i;
			}

		}

		flg.sprite = sprites[NumberSelect];

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!KeyUp)
		{
			if(Input.GetAxis("Horizontal") > 0)
			{
				KeyUp = true;
				Right();
			}

			if(Input.GetAxis("Horizontal") < 0)
			{
				KeyUp = true;
				Left();
			}
		}

		else
		{
			if(Input.GetAxis("Horizontal") == 0)
			{
				KeyUp = false;
			}
		}


	}

	public void Right()
	{
		NumberSelect++;

		if(NumberSelect > languagesString.Length-1)
			NumberSelect = 0;



		flg.sprite = sprites[NumberSelect];
		GlobalGame.Language = languagesString[NumberSelect];

		StreamWriter sw = new StreamWriter("Data/select");
		sw.Write(languagesString[NumberSelect]);
		sw.Close();

		textT.ResetLanguage();
	}

	public void Left()
	{
		NumberSelect--;
		
		if(NumberSelect < 0)
			NumberSelect = languagesString.Length-1;
		
		
		
		flg.sprite = sprites[NumberSelect];
		GlobalGame.Language = languagesString[NumberSelect];

		StreamWriter sw = new StreamWriter("Data/select");
		sw.Write(languagesString[NumberSelect]);
		sw.Close();

		textT.ResetLanguage();
	}
}
