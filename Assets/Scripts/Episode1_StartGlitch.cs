/*
 * EndAnimation starts the audio at 0.8 seconds, and Update then rewinds it to 0.8 every fourth
 * frame to make it stutter. On the 31st frame it raises end and destroys this component. The
 * timing counts frames, not seconds.
 */
using UnityEngine;
using UnityEngine.Events;

public class Episode1_StartGlitch : MonoBehaviour
{
    public UnityEvent end;

    private bool endAnimation;
    private AudioSource au;
    private int tm;
    private int tmEnd;

    void Start()
    {
        au = GetComponent<AudioSource>();
    }
    private void Update()
    {
        if(endAnimation)
        {
            tm --;
            tmEnd ++;

            if(tm <= 0)
            {
                tm = 4;
                au.time = 0.8f;
            }

            if(tmEnd > 30)
            {
                end.Invoke();
                Destroy(this);
            }
        }
    }

    public void EndAnimation()
    {
        endAnimation = true;
        au.Play();
        au.time = 0.8f;
    }
}
