/*
 * Shows the splash for 3 seconds, then loads the scene at build index 1.
 */
using UnityEngine;

public class splashBehavior : MonoBehaviour {
    public float timer;

	void Start () {
	
	}
	
	void Update () {
        timer += Time.deltaTime;
        if (timer > 3.0f) {
            Application.LoadLevel(1);
        }
	}
}
