/*
 * Plays this object's audio with random stutter glitches and lets the player hold Cancel to wind
 * the pitch down and quit. Normally the volume eases toward 0.5 and the image fades to white.
 * After 100 frames, each frame has a 1 in 350 chance to call stReRand.
 */
using UnityEngine;
using Colorful;
using UnityEngine.UI;

public class MusicGlitch : MonoBehaviour
{
	public Glitch glitchComponent;
	public float mainPitch = 0.8f;

	public Image imgs;

	AudioSource au;

	// Use this for initialization
	void Start ()
	{
		au = GetComponent<AudioSource>();
		firstTim = 100;
	}

	int tmglotch;
	int tmre;
	int stmre;
	int firstTim;
	float pt;
	float tm;
	// Update is called once per frame
	void Update ()
	{
		if(!Input.GetButton("Cancel"))
		{
		if(au.volume < 0.5f)
			au.volume = Mathf.Lerp(au.volume, 0.5f, 0.01f);

		if(firstTim > 0)
			firstTim--;

		if(firstTim == 0)
		{
		int random = Random.Range(0,350);

		if(random == 0)
		{
			stReRand();
		}

		if(tmglotch > 0)
		{
			au.pitch = pt;

			// Every stmre frames, playback jumps back to tm, which repeats a short slice until
			// tmglotch runs out.
			tmre--;
			if(tmre <= 0)
			{
				tmre = stmre;
				au.time = tm;
			}

			tmglotch--;


			if(tmglotch == 0)
			{
				glitchComponent.enabled = false;
				au.pitch = mainPitch;
			}


		}

		}

		imgs.color = Vector4.Lerp(imgs.color, new Vector4(1,1,1,1), 0.1f);
		}


		if(Input.GetButton("Cancel"))
		{
			au.pitch -= 0.01f;
			glitchComponent.enabled = true;
			tmglotch = 1;
			tm = au.time;
			imgs.color = Vector4.Lerp(imgs.color, new Vector4(1,0,0,1), 0.1f);

			// Starting from a mainPitch of 0.8, this takes about 80 frames of holding Cancel.
			if(au.pitch <= 0)
			{
				Application.Quit();
				Debug.Log("QUIT");
			}

		}
	}
	
	void stReRand()
	{
		tmglotch = Random.Range(20,50);
		glitchComponent.enabled = true;
		stmre = Random.Range(4,8);
		pt = Random.Range(mainPitch-0.1f,mainPitch+0.1f);
		tm = au.time;
	}
}
