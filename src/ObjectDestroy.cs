using UnityEngine;

public class ObjectDestroy : MonoBehaviour {

	public float DestroyTimer;

	public Transform player;
	public GameObject  balloon;	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Checked before the increment, so removal happens on the first frame after six seconds
		// have passed.
		if (DestroyTimer > 6f) {
			Destroy(gameObject);
		}
		DestroyTimer += Time.deltaTime;
	}
}
