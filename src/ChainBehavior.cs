using UnityEngine;

public class ChainBehavior : MonoBehaviour {

	public float timer;

	public GameObject chain;

	public Vector3 speed = new Vector3 (0,0.3f,0);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves with the same force-scaled current as balloons, so both stay in step.
		transform.Translate (scrollerBG.force*speed*Time.deltaTime);

		timer += Time.deltaTime;
		
		// Chains last ten seconds whether or not they are on screen.
		if(timer >10f) Destroy(gameObject);

	
		if (scrollerBG.winner) {
			// After a win this reverses the motion at 70 times base speed.
			transform.Translate (70f * -speed*Time.deltaTime);
		}


	}
}
