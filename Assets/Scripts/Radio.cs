/*
 * Drives a radio button. clickButton toggles normal playback. OtherSound forces the sdHorror clip
 * and blocks toggling. ClickOtherSound stops that clip, shows TextWall if it is set and marks end.
 */
using UnityEngine;

public class Radio : MonoBehaviour
{
	public GameObject button; // кнопка
	public AudioClip sdHorror; // ужастики
	public AudioSource au; // источник звука
	public GameObject TextWall;

	bool active; // включен
	bool others; // другие звуки

	/// <summary>
	/// Once end is set, clickButton still animates the button but never restarts au.
	/// </summary>
	bool end;

	// Метод отвечающий за кнопку
	public void clickButton()
	{
		if(!others)
		{

		active = !active;
		button.GetComponent<Animator>().SetBool("On",  active);
		button.GetComponent<AudioSource>().Play();

		if(active && !end)
			{
			au.Play();
			}
		else
			au.Stop();

		}
	}

	public void OtherSound()
	{
		au.enabled = true;
		others = true;
		button.GetComponent<Animator>().SetBool("On",  true);
		au.clip = sdHorror;
		au.Play();
	}

	public void ClickOtherSound()
	{
		if(others)
		{
		au.Stop();
		button.GetComponent<AudioSource>().Play();
		button.GetComponent<Animator>().SetBool("On",  false);
		end = true;
		others = false;
		
		if(TextWall != null)
			TextWall.SetActive(true);
		}
	}

	public void OffCrash()
	{
		au.Stop();
		end = true;
	}
}
