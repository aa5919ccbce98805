/*
 * Locks and hides the cursor every frame, reasserting this if anything changes it.
 */
using UnityEngine;

public class ReScreen : MonoBehaviour {

	void Update () {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
}
