/*
 * Works like the mouse trigger, but the enter event waits for time hovered frames and nothing runs
 * while active is false.
 */
using UnityEngine;
using UnityEngine.Events;

[AddComponentMenu("Functions/Trigger/Trigger Mouse Event")]
public class Triggers_MouseOnTime : MonoBehaviour {
    public UnityEvent eventEnterMouse, eventExitMouse;
    public bool active=true,
        one = true;
    public int time;
    bool oneA, oneB;
    Interface mnit;
    bool exI;
    void Start () {
        mnit = GameObject.FindWithTag("Interface").gameObject.GetComponent<Interface>();
    }
    void Update () {
        if (active) {
            if (mnit.mouseCast == gameObject) {
                // time drops by one per hovered frame and is never reset, so time 3 fires enter on
                // the third hovered frame, counted across hovers.
                if (time > 0) time--;
                if (time <= 0) {

                    if (one && !oneA) {
                        oneA = true;

                        eventEnterMouse.Invoke();
                    }
                    if (!one) {
                        eventEnterMouse.Invoke();
                    }
                    exI = true;
                }
            }

            // Exit needs an earlier enter (exI); with one set, oneB allows a single call.
            if (exI && mnit.mouseCast != gameObject && time <= 0) {
                if (one && !oneB) {
                    oneB = true;
                    eventExitMouse.Invoke();
                }
                if (!one) {
                    eventExitMouse.Invoke();
                }
            }
        }
    }
    /// <summary>
    /// While off, the countdown and both events are frozen.
    /// </summary>
    public void Activation (bool x) {
        active = x;
    }
}
