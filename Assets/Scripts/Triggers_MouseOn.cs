/*
 * Fires UnityEvents when the Interface's mouseCast lands on this object and when it moves off;
 * with one set, each event fires once.
 */
using UnityEngine;
using UnityEngine.Events;

[AddComponentMenu("Functions/Trigger/Trigger Mouse Event")]
public class Triggers_MouseOn : MonoBehaviour {
    public UnityEvent eventEnterMouse, eventExitMouse;
    public bool destroyEnterMouse=true,
        one = true;   
    bool oneA, oneB;
    Interface mnit;
    bool  exI;

    void Start () {
        mnit = GameObject.FindWithTag("Interface").gameObject.GetComponent<Interface>();
    }
    void Update () {
        if (mnit.mouseCast == gameObject) {

            // oneA stops a repeat enter call when one is set; without one, enter fires on every
            // hovered frame.
            if (one && !oneA) {
                oneA = true;                         
                eventEnterMouse.Invoke();
            }
            if (!one) {
                eventEnterMouse.Invoke();
            }

            exI = true;
            if(destroyEnterMouse) Destroy(gameObject);  

        }

        // exI keeps the exit branch waiting until the object has been hovered at least once.
        if (exI && mnit.mouseCast != gameObject) {
            if (one && !oneB) {
                oneB = true;
                eventExitMouse.Invoke();
                Destroy(gameObject);  
            }
            if (!one) {
                eventExitMouse.Invoke();
            }
        }
    }
}
