/*
 * Component exposing two GameObject fields, chain and happy; its handlers do nothing.
 */
using UnityEngine;

public class BallBehavior : MonoBehaviour {

	public GameObject chain;
	public GameObject happy;

	void  OnCollisionEnter (Collision col) {
	
	}

	void Start(){

	}

	void Update () {	


	}
}
