using UnityEngine;
using System.Collections;

public class PunishPlayer : MonoBehaviour {
	public float timer;
	// Use this for initialization
	void Start () {
		// StopPlayer runs a single frame, so the force is applied once, not over three seconds.
		StartCoroutine(Punish ());
	}
	
	public IEnumerator Punish () {	
		yield return StartCoroutine(StopPlayer());
	}

	public IEnumerator	StopPlayer(){
		rigidbody.isKinematic = false;
		Debug.Log("PUNISH!!!");
		if (timer < 3) {
			rigidbody.isKinematic = false;
			// timer is always 0 here because it is checked before any increment.
			rigidbody.AddForce(new Vector3(6,6,0));
		}
		timer += Time.deltaTime;
		yield return null;
	}
}
