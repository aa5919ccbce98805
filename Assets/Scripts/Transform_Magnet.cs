/*
 * While Active, each physics step eases the world or local position and rotation toward the
 * targets; PassComponent copies these settings, but not Active, onto another magnet.
 */
using UnityEngine;

[AddComponentMenu("Functions/Transform/Magnet")]

public class Transform_Magnet : MonoBehaviour {
	
	public Vector3 position;
	public Vector3 rotation;
	public bool Active = true;

	public bool local = true;
	[Range(0, 1)]
	public float speed = 0.1f;

	void FixedUpdate () {
		// With speed 0.1, each step covers 10% of the remaining gap, so the motion slows as it
		// nears the target.
		Quaternion q = Quaternion.Euler (rotation);
						if (Active == true) {
								if (local == false) {
										transform.position = Vector3.Lerp (transform.position, position, speed);
										transform.rotation = Quaternion.Lerp (transform.rotation, q, speed);
								} else {
										transform.localPosition = Vector3.Lerp (transform.localPosition, position, speed);
										transform.localRotation = Quaternion.Lerp (transform.localRotation, q, speed);
								}
						}
	}

	public void PassComponent (Transform_Magnet obj){
		obj.local = local;
		obj.speed = speed;
		obj.position = position;
		obj.rotation = rotation;
	}

	public void Activation (bool x){
		Active = x;
	}
}
