/*
 * Each frame, fades one material slot's color toward colorOn while LightObject is active in the
 * hierarchy, otherwise toward colorOff.
 */
using UnityEngine;

public class MaterialObject : MonoBehaviour
{
    public int materialNum;
    public GameObject LightObject;
    public Color colorOn, colorOff;
    [Range(0, 1)]
    public float speed = .3f;
    MeshRenderer rend;
    // Use this for initialization
    void Start()
    {
        rend = GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (LightObject.activeInHierarchy)
        {
            // Each frame the gap shrinks by the fraction speed, so at 0.3 a gap of 1 becomes 0.7
            // after one frame.
            rend.materials[materialNum].color = Color.Lerp(rend.materials[materialNum].color, colorOn, speed);
        }
        else
        {
            rend.materials[materialNum].color = Color.Lerp(rend.materials[materialNum].color, colorOff, speed);
        }
    }
}
