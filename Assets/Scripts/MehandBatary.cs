/*
 * Runs a battery socket that takes mini-battery items from the Interface inventory. In the default
 * episode, each AddBatary call uses up one battery and shows the next of five battery objects. The
 * fifth activates Lght, starts the ring animation and reports to ButtonKrystall through bataryes.
 * With no battery held, an info line is shown instead. Episode4On switches to a mode where four
 * batteries are already shown and one more completes the socket.
 */
using UnityEngine;
using UnityEngine.Events;

public class MehandBatary : MonoBehaviour
{
    public ObjectItem myTarget;
    public GameObject[] Bataryes;
    public GameObject resourceMiniBatary;
    public GameObject Lght;
    public Animator animBataryCircle;
    public ButtonKrystall buttonKrystall;
    public AudioSource au;

    private int iBat;
    private Interface mnit;
    private bool lightOn;
    private int Episodes;

    void Start()
    {
        mnit = GameObject.FindWithTag("Interface").gameObject.GetComponent<Interface>();
    }
    private void Update()
    {
        // The light range eases 5% per frame toward 0.5 while lightOn is set, and toward 0 otherwise.
        if (lightOn == true)
        {
            Lght.GetComponent<Light>().range = Mathf.Lerp(Lght.GetComponent<Light>().range, 0.5f, 0.05f);
        }
        else
        {
            Lght.GetComponent<Light>().range = Mathf.Lerp(Lght.GetComponent<Light>().range, 0, 0.05f);
        }

    }

    /// <summary>
    /// once limits each call to a single battery even when several are held; RemoveItem likewise
    /// removes only the first copy.
    /// </summary>
    public void AddBatary()
    {
        if (Episodes == 0)
        {
            bool once = false;
            for (int i = 0; i < mnit.InventoryItems.Length; i++)
            {
                if (mnit.InventoryItems[i] == resourceMiniBatary && once == false)
                {
                    GetComponent<AudioSource>().Play();
                    once = true;
                    mnit.RemoveItem(resourceMiniBatary);

                    // Example: after four earlier calls iBat is 4, so this battery shows
                    // Bataryes[4] and raises iBat to 5, which runs the completion step.
                    Bataryes[iBat].SetActive(true);
                    iBat += 1;
                    if (iBat == 5)
                    {
                        myTarget.Activation(false);
                        Lght.SetActive(true);
                        lightOn = true;
                        animBataryCircle.SetBool("Play", true);
                        buttonKrystall.bataryes();
                        au.Play();
                    }
                }
            }

            if (once == false)
            {
                mnit.infoText("Book 1", 2);
            }
        }

        if(Episodes == 4)
        {
            bool once = false;
            for (int i = 0; i < mnit.InventoryItems.Length; i++)
            {
                if (mnit.InventoryItems[i] == resourceMiniBatary && once == false)
                {
                    GetComponent<AudioSource>().Play();
                    once = true;
                    mnit.RemoveItem(resourceMiniBatary);
                    myTarget.Activation(false);
                    Lght.SetActive(true);
                    lightOn = true;
                    Bataryes[4].SetActive(true);
                    mnit.infoText("Book 1", 22);
                }
            }

            if (once == false)
            {
                mnit.infoText("Book 1", 23);
            }
        }
    }

    /// <summary>
    /// Shows batteries 0 to 3 and hides 4. It also clears lightOn so Update dims the light toward
    /// range 0; Lght is not deactivated here. myTarget is re-enabled to accept the last battery.
    /// </summary>
    public void Episode4On()
    {
        Episodes = 4;
        lightOn = false;
        Bataryes[0].SetActive(true);
        Bataryes[1].SetActive(true);
        Bataryes[2].SetActive(true);
        Bataryes[3].SetActive(true);
        Bataryes[4].SetActive(false);
        myTarget.Activation(true);
    }

    /// <summary>
    /// The flag is inverted: false starts the ring animation and its audio, true stops them.
    /// </summary>
    public void OnOffCircle(bool x)
    {
        if (x == false)
        {
            animBataryCircle.SetBool("Play", true);
            au.Play();
        }
        else
        {
            animBataryCircle.SetBool("Play", false);
            au.Stop();
        }
    }

}
