/*
 * Plays an Animator trigger and a sound together when Open is called, which needs Start to have
 * cached both components first.
 */
using UnityEngine;

public class Handwood : MonoBehaviour
{

    private Animator anim;
    private AudioSource au;

    // Use this for initialization
    public void Start()
    {
        anim = this.GetComponent<Animator>();
        au = this.GetComponent<AudioSource>();
    }

    public void Open()
    {
        anim.SetTrigger("OpenClosed");
        au.Play();
    }
}
