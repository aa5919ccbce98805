/*
 * Turns a screen on or off by toggling a camera, the texture and colour of material slot 1, a lamp
 * and two sounds. camPosition moves that camera between preset poses. Activation sets the looping
 * sound's volume to zero, and Update fades it back up.
 */
using UnityEngine;

public class Television : MonoBehaviour {

    public RenderTexture txrCamera;
    public GameObject cam;

    [System.Serializable]
    public class TelevisionPoses
    {
        public Vector3 _position;
        public Vector3 _rotation;
    }
    public TelevisionPoses[] PositionsCamera;

    public AudioClip TelevisionOn;
    public AudioClip TelevisionOff;
    public AudioSource SoundTelevision;

    public GameObject lightLamp;

    private AudioSource au;

    private bool active;

    void Start () {
        au = this.GetComponent<AudioSource>();
    }
	
	void Update () {

        // Closes 10% of the remaining gap to full volume each frame, so from 0 it goes to 0.1,
        // then 0.19, and the fade speed depends on the frame rate.
        SoundTelevision.volume = Mathf.Lerp(SoundTelevision.volume, 1f, 0.1f);
	}

    public void Activation(bool x)
    {
        active = x;

        if (active)
        {
            cam.SetActive(true);
            // The renderer needs at least two materials, and index 1 is the screen surface.
            this.GetComponent<MeshRenderer>().materials[1].mainTexture = txrCamera;
            this.GetComponent<MeshRenderer>().materials[1].color = Color.white;
            lightLamp.SetActive(true);
            SoundTelevision.volume = 0f;
            SoundTelevision.Play();
            au.clip = TelevisionOn;
            au.Play();
        }
        else
        {
            this.GetComponent<MeshRenderer>().materials[1].mainTexture = null;
            this.GetComponent<MeshRenderer>().materials[1].color = Color.black;
            lightLamp.SetActive(false);
            cam.SetActive(false);
            SoundTelevision.Stop();
            au.clip = TelevisionOff;
            au.Play();
        }
    }

    public void camPosition(int x)
    {
        // x must be a valid index into PositionsCamera, and the rotation is stored as Euler angles
        // in degrees.
        cam.transform.rotation = Quaternion.Euler(PositionsCamera[x]._rotation.x, PositionsCamera[x]._rotation.y, PositionsCamera[x]._rotation.z);
        cam.transform.position = PositionsCamera[x]._position;
    }
}
