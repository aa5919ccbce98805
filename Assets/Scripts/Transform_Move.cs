/*
 * While active, each physics step moves the object by speed along its own forward, right or up
 * axis, per typeMove, plus the fixed world offset myMove.
 */
using UnityEngine;

public class Transform_Move : MonoBehaviour {
	
	public enum TypeMove{Forward, Right, Up, None};
	public TypeMove typeMove = TypeMove.Forward;
	public bool active = false;
	
	public Vector3 myMove = new Vector3(0, 0, 0);
	
	public float speed;

	void FixedUpdate () {
		if (active == true){
			if (typeMove == TypeMove.Forward){
				transform.position = transform.position + transform.forward*speed;
			}
			if (typeMove == TypeMove.Right){
				transform.position = transform.position + transform.right*speed;
			}
			if (typeMove == TypeMove.Up){
				transform.position = transform.position + transform.up*speed;
			}
			// myMove is added for every typeMove, including None.
			transform.position = transform.position + myMove;
		}
	}
	public void Activation(bool x){
	 active = x;
	}
}
