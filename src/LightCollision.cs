/*
 * Destroys every Light-tagged object within 2.5 units each frame and logs when one collides with
 * it.
 */
using UnityEngine;

public class LightCollision : MonoBehaviour {

	Collider[] coll;
	int i;
	public float timeAlive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timeAlive += Time.deltaTime;
	
		// Its own collider is disabled during the query, so OverlapSphere does not return it.
		collider.enabled = false;
	
		coll = Physics.OverlapSphere(transform.position, 2.5f);

		for(i=0; i<coll.Length; i++)
			if(coll[i].gameObject.tag == "Light")
				Destroy (coll[i].gameObject);

		collider.enabled = true;
	}

	void  OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Light") {
			Debug.Log("GOTCHA!");
		}
	}
}
