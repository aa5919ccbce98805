/*
 * Plays a random footstep clip whenever footPlay is called. A ray cast straight down picks the
 * clip set: a hit on layer 11 selects the stone clips and any other hit the foot clips. A miss
 * keeps the previous choice. A clip plays only while the Animator's Walk value exceeds 0.1, with
 * pitch randomized between 0.9 and 1.1.
 */
using UnityEngine;

public class HeadCamera : MonoBehaviour
{
    public AudioClip[] soundFoot;
    public AudioClip[] soundStone;
    private AudioSource au;
    private Animator anim;
    private int PartSounds;


    void Start()
    {
        au = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
    }

    public void footPlay()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, -Vector3.up, out hit))
        {
            if(hit.collider.gameObject.layer == 11)
            {
                PartSounds = 1;
            }
            else
            {
                PartSounds = 0;
            }
        }

        if (anim.GetFloat("Walk") > 0.1)
        {
            if(PartSounds == 1)
            {
                au.clip = soundStone[Random.Range(0, soundStone.Length)];
            }
            else
            {
                au.clip = soundFoot[Random.Range(0, soundFoot.Length)];
            }

            au.pitch = Random.Range(0.9f, 1.1f);
            au.Play();
        }
    }
}
