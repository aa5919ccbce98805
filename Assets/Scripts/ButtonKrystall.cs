/*
 * Tracks four puzzle flags, each set by its own public call, and re-enables the ObjectItem on the
 * same object once all four are set. GoKol then takes one of two paths depending on lastClick.
 * Before EndPortalStart sets lastClick, it starts KolKrystall and raises EventFirstClick.
 * Afterwards it stops KolKrystall and Portal and raises EventLastClick. Both paths disable the
 * target.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonKrystall : MonoBehaviour
{
    private ObjectItem myTarget;
    private bool _flower;
    private bool _bataryes;
    private bool _ju;
    private bool _seed;
    public Animator KolKrystall;
    public Animator Portal;
    public UnityEvent EventLastClick;
    public UnityEvent EventFirstClick;

    public bool lastClick;

    void Start()
    {
        myTarget = GetComponent<ObjectItem>();
    }

    public void flower()
    {
        _flower = true;
        AllTest();
    }
    public void bataryes()
    {
        _bataryes = true;
        AllTest();
    }
    public void seed()
    {
        _seed = true;
        AllTest();
    }
    public void ju()
    {
        _ju = true;
        AllTest();
    }

    void AllTest()
    {
        // The flags are never reset, so the four calls may come in any order, and repeated calls
        // only repeat this check.
        if(_ju == true && _seed == true && _bataryes == true && _flower == true)
        {
            myTarget.Activation(true);
        }
    }

    public void GoKol()
    {
        if (lastClick == false)
        {
            GetComponent<Animator>().SetBool("On ", true);
            KolKrystall.SetBool("Play", true);
            myTarget.Activation(false);
            EventFirstClick.Invoke();
        }
        else
        {
            GetComponent<Animator>().SetBool("On ", true);
            KolKrystall.SetBool("Play", false);
            Portal.SetBool("Play", false);
            myTarget.Activation(false);
            EventLastClick.Invoke();
        }
    }

    public void PortalActivation()
    {
        Portal.SetBool("Play", true);
    }

    public void EndPortalStart()
    {
        lastClick = true;
        myTarget.Activation(true);
    }
}
