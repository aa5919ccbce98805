/*
 * Reparents this object under the given Transform, meant for calling from events.
 */
using UnityEngine;

[AddComponentMenu ("Functions/Transform/Hierarchy Parent")]

public class Transform_SetParent : MonoBehaviour {
    public void ParentHierarchy (Transform x) {
        transform.SetParent(x);
    }
}
