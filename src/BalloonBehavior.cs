/*
 * Balloon that drifts with the shared scroll force, picks one of four textures at start, and
 * latches onto a hand it touches. Its upward drift scales with scrollerBG.force. Once
 * scrollerBG.winner is set, a reverse move of 75 times speed is added each frame. Touching Hand1
 * or Hand2 pins it to that hand with a FixedJoint, lowers the force by one, and starts a
 * five-second countdown to its destruction.
 */
using UnityEngine;

public class BalloonBehavior : MonoBehaviour {

	public GameObject player;
	public GameObject balloon;
	public Light light;

	public Vector3 speed = new Vector3 (0,0.3f,0);

	public Texture frame1;
	public Texture frame2;
	public Texture frame3;
	public Texture frame4;

	Vector3 newPos;
	public float destroyTimer;

	bool col = false;
	
	public float ran;
	
	void Start () {
		
		// Random.Range with int arguments excludes the upper bound, so ran is 0 to 3 and exactly
		// one texture is chosen.
		ran = Random.Range(0,4);
		if(ran == 0) renderer.material.mainTexture = frame1;
		if(ran == 1) renderer.material.mainTexture = frame2;
		if(ran == 2) renderer.material.mainTexture = frame3;
		if(ran == 3) renderer.material.mainTexture = frame4;

		
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (scrollerBG.force*speed*Time.deltaTime);


		if(scrollerBG.winner) {
			transform.Translate (75f * -speed*Time.deltaTime);
		}


		if (col) {
			destroyTimer += Time.deltaTime;
			if(destroyTimer > 5f) Destroy (gameObject);
		}
		
	}
	
	void  OnCollisionEnter ( Collision collide)
	{
		if (collide.gameObject.name == "Hand1") {
			newPos = new Vector3(transform.localPosition.x-0.8f,transform.localPosition.y+1,transform.localPosition.z+1);
			gameObject.transform.localPosition = newPos;
			FixedJoint fixedJoint = gameObject.AddComponent<FixedJoint>();
			fixedJoint.connectedBody = collide.rigidbody;
			fixedJoint.transform.localPosition = newPos;
			col = true;

			scrollerBG.force--;

		}
		if (collide.gameObject.name == "Hand2") {
			newPos = new Vector3(transform.localPosition.x+0.8f,transform.localPosition.y+1,transform.localPosition.z+1);
			gameObject.transform.localPosition = newPos;
			FixedJoint fixedJoint = gameObject.AddComponent<FixedJoint>();
			fixedJoint.connectedBody = collide.rigidbody;
			fixedJoint.transform.localPosition = newPos;
			col = true;
			
			scrollerBG.force--;
		}
	}

}
