/*
 * Drives a kitchen tap with two modes, chosen by episode. In the default mode OnOff toggles the
 * particles and the animator. Switching on shows an info line if the cup item is not in the
 * Interface inventory. Switching off replaces the cup with its water version and disables the
 * target. After Episode4On sets the mode to 4, OnOff only switches everything off and raises
 * eventOff4. The Interface is looked up by tag in Start.
 */
using UnityEngine;
using UnityEngine.Events;

public class CraneKitchen : MonoBehaviour
{
    public ParticleSystem[] particles;
    public GameObject resourceKup;
    public GameObject resourceKupWater;
    public ObjectItem myTarget;
    public AudioSource au;

    [Header("Episode 4")]
    public UnityEvent eventOff4;

    private bool active;
    private Interface mnit;
    private Animator anim;
    private int episode;
    void Start()
    {
        mnit = GameObject.FindWithTag("Interface").gameObject.GetComponent<Interface>();
        anim = GetComponent<Animator>();
    }

    public void OnOff()
    {
        if(episode == 0)
        {
            active = !active;

            if (active)
            {
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Play();
                }

                // cup only records whether resourceKup is anywhere in the inventory; duplicates do
                // not change the result.
                bool cup = false;
                anim.SetBool("On", true);
                for (int i = 0; i < mnit.InventoryItems.Length; i++)
                {
                    if (mnit.InventoryItems[i] == resourceKup && cup == false)
                    {
                        cup = true;
                    }
                }
                if(cup == false)
                {
                    mnit.infoText("Book 1", 9);
                }
            }
            else
            {
                anim.SetBool("On", false);
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].Stop();
                }

                // Each slot still holding the cup when the loop reaches it triggers one Reitem,
                // which swaps the first remaining cup for resourceKupWater.
                for (int i = 0; i < mnit.InventoryItems.Length; i++)
                {
                    if(mnit.InventoryItems[i] == resourceKup)
                    {
                        myTarget.Activation(false);
                        mnit.Reitem(resourceKup, resourceKupWater);               
                    }
                }
            }
        }

        // These are separate ifs, but nothing in the episode-0 branch changes episode, so at most
        // one branch runs per call.
        if(episode == 4)
        {
            anim.SetBool("On", false);
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Stop();
            }
            myTarget.Activation(false);

            eventOff4.Invoke();
        }
    }

    public void AudioPlay()
    {
        au.Play();
    }

    public void AudioStop()
    {
        au.Stop();
    }
    /// <summary>
    /// active is left as it was; mode 4 never reads it.
    /// </summary>
    public void Episode4On()
    {
        myTarget.Activation(true);
        episode = 4;

        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Play();
        }
        anim.SetBool("On", true);
    }
}
