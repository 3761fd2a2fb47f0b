/*
 * Chain that joins itself to the Player on contact, sets the static colPlayer flag, and adds 5 to
 * scrollerBG.force.
 */
using UnityEngine;

public class ChainCollide : MonoBehaviour {
	public static bool colPlayer = false;
	void  OnCollisionEnter  ( Collision collide )
		{ 
		if(collide.gameObject.name == "Player") {

			FixedJoint fixedJoint = gameObject.AddComponent<FixedJoint>();
			fixedJoint.connectedBody = collide.rigidbody;

			colPlayer = true;

			scrollerBG.force += 5;
		}
		}

	// Update is called once per frame
	void Update () {
	
	}
}
