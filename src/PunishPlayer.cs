/*
 * On start, makes the body non-kinematic and pushes it with a constant force each frame for three
 * seconds, through a coroutine that Punish waits on.
 */
using UnityEngine;
using System.Collections;

public class PunishPlayer : MonoBehaviour {
	public float timer;
	// Use this for initialization
	void Start () {
		StartCoroutine(Punish ());
	}
	
	public IEnumerator Punish () {	
		yield return StartCoroutine(StopPlayer());
	}

	public IEnumerator	StopPlayer(){
		rigidbody.isKinematic = false;
		Debug.Log("PUNISH!!!");
		while (timer < 3) {
			rigidbody.isKinematic = false;
			rigidbody.AddForce(new Vector3(6,6,0));
			timer += Time.deltaTime;
			yield return null;
		}
	}
}
