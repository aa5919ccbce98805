/*
 * On Tab, fires the locker's Lock trigger and plays a sound, unless a file named LOVE existed in
 * the working directory at Start. In that case the locker is hidden and Tab calls
 * blackScreen.nextLevel with LevelPlacePersonages.
 */
using UnityEngine;

public class TabPersonages : MonoBehaviour
{
	public GameObject locker;
	public AudioSource au;
	public BlackScreen blackScreen;

	bool active;

	// Use this for initialization
	void Start ()
	{
		if(System.IO.File.Exists("LOVE"))
		{
			locker.SetActive(false);
			active = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetButtonDown("Tab"))
		{
			if(!active)
			{
				locker.GetComponent<Animator>().SetTrigger("Lock");
				au.Play();
			}
			else
			{
				blackScreen.nextLevel("LevelPlacePersonages");
			}
		}
	}
}
