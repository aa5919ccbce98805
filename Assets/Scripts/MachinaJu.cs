/*
 * Runs a two-step machine. AddJu shows Ju and moves interaction from myTarget to ButtonTarget.
 * ButtonClick then plays the button and gear animations and both particle systems, and disables
 * ButtonTarget.
 */
using UnityEngine;

public class MachinaJu : MonoBehaviour
{
    public GameObject resourceJu;
    public GameObject Ju;
    public GameObject ButtonJu;
    public ObjectItem myTarget;
    public ObjectItem ButtonTarget;
    public Animator Gear;
    public ParticleSystem particleWhite;
    public ParticleSystem particlePink;

    public void AddJu()
    {
        Ju.SetActive(true);
        myTarget.Activation(false);
        ButtonTarget.Activation(true);
    }

    public void ButtonClick()
    {
        ButtonJu.GetComponent<Animator>().SetTrigger("Play");
        Gear.SetBool("Play", true);
        particleWhite.Play();
        particlePink.Play();
        ButtonTarget.Activation(false);
    }
}
