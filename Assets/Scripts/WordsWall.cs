/*
 * Reveals the Words objects one at a time while an audio object glides toward the current word.
 * While words remain, tm advances twice per physics step, so a new word appears every 40 steps.
 * During the reveal the volume rises to about 0.4, and after the last word it drops 0.05 per step.
 */
using UnityEngine;

public class WordsWall : MonoBehaviour
{
    private int tm;
    private int i;
    public GameObject[] Words;
    public GameObject audio;

    private void FixedUpdate()
    {
        tm ++;

        if(i < Words.Length)
        {
            audio.transform.position = Vector3.Lerp(audio.transform.position, Words[i].transform.position, 0.025f);
            if (audio.GetComponent<AudioSource>().volume < 0.4f)
            {
                audio.GetComponent<AudioSource>().volume += 0.05f;
            }

            tm++;
            if (tm == 80)
            {
                Words[i].SetActive(true);
                tm = 0;
                i++;
            }
        }

        if(i == Words.Length && audio.GetComponent<AudioSource>().volume >= 0)
        {
            audio.GetComponent<AudioSource>().volume -= 0.05f;
        }

    }
}
