/*
 * Destroys its own object when an object named BallChain hits it.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	void  OnCollisionEnter  ( Collision collide )
	{
		if(collide.gameObject.name == "BallChain") Destroy(gameObject);
	}
}
