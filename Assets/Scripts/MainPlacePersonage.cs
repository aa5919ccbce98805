/*
 * Presents characters one at a time on a stage that turns with horizontal input, driven by the
 * timeNext countdown in FixedUpdate. Pressing Space works only once timeNext is zero; it calls
 * NextPersonage, which blacks out the scene, advances iPers with wraparound and restarts the count
 * at 50. On the countdown, step 5 swaps the visible model and the music clip, and step 1 starts
 * the music and lights and shows line iPers of Name.txt. At zero the background and volume ease
 * in.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class MainPlacePersonage : MonoBehaviour
{
	public GameObject[] lights;
	public Text textName;

	public GameObject[] Personages;
	public AudioClip[] PersonageMusic;

	public AudioSource AudioMusic;
	public AudioSource AudioLight;
	public AudioClip SoundOpen;
	public AudioClip SoundClose;

	public Camera cam;
	public Color colorCam;

	// Use this for initialization
	void Awake ()
	{
		timeNext = 50; // Первый музыкант

		for(int i=0; i<lights.Length;i++)
			lights[i].SetActive(false);

		textName.color = new Vector4(1,1,1,0);
		timeMusic = 50;
	}

	int timeNext;
	int iPers;
	int timeMusic;
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetButtonDown("Space") && timeNext == 0)
		{
			NextPersonage();
		}

		rotation =  Quaternion.Euler(transform.eulerAngles.x, rotY, transform.eulerAngles.z);
		transform.rotation =  Quaternion.Lerp(transform.rotation, rotation, 0.1f);

		rotY -= Input.GetAxis("Horizontal");

		if(rotY < 0)
			rotY = 360;

		if(rotY > 360)
			rotY = 0;
	}

	void FixedUpdate()
	{
		if(timeNext > 0)
		{
			timeNext--;
		}

		if(timeNext == 1)
		{
			AudioMusic.Play();
			AudioLight.clip = SoundOpen;
			AudioLight.Play();

			for(int i=0; i<lights.Length;i++)
				lights[i].SetActive(true);

			textName.text = File.ReadAllLines("Data/Languages/"+GlobalGame.Language+"/Name.txt")[iPers];
			textName.color = new Vector4(1,0.85f,0.6f, 1);
		}

		if(timeNext == 0)
		{
			cam.backgroundColor = Color.Lerp(cam.backgroundColor, colorCam, 0.1f);

			// The volume starts rising toward 0.5 only after timeMusic has counted down its 50
			// fixed steps.
			if(timeMusic == 0)
			AudioMusic.volume = Mathf.Lerp(AudioMusic.volume, 0.5f, 0.002f);
		else
			timeMusic--;


		}

		if(timeNext == 5)
		{
			AudioMusic.clip = PersonageMusic[iPers];

			if(iPers != 0)
				Personages[iPers-1].SetActive(false);

			// For iPers 0 the previous character is the last one in the array, which matches the
			// wrap in NextPersonage.
			if(iPers == 0)
				Personages[Personages.Length-1].SetActive(false);

			Personages[iPers].SetActive(true);
		}
	}

	void NextPersonage()
	{
		timeMusic = 50;
		AudioMusic.volume = 0;
		AudioMusic.Stop();
		cam.backgroundColor = new Vector4(0,0,0,1);

		AudioLight.clip = SoundClose;
		AudioLight.Play();

		iPers++;
		if(iPers == Personages.Length)
			iPers = 0;

		timeNext = 50;

		for(int i=0; i<lights.Length;i++)
			lights[i].SetActive(false);

		textName.color = new Vector4(0,0,0, 0);
	}

	Quaternion rotation;
	float rotY;
}
