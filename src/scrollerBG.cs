/*
 * Scrolls this material's texture at a rate scaled by the static force, and sets winner once force
 * reaches 0.
 */
using UnityEngine;

public class scrollerBG : MonoBehaviour {
	public Vector2 scrollSpeed = new Vector2(0.0f, 0.1f);
	public static int force = 55;
	public static bool winner;

	void Start () {
		force = 55;
		winner = false;
		}
	
	
	void Update () {
		renderer.material.mainTextureOffset += force * 0.02f * scrollSpeed * Time.deltaTime;

		if (force <= 0) {
			force = 0;
			winner = true;
		}

		// At force 55 the forward rate is 1.1×scrollSpeed, so this 50× reverse offset makes the
		// net scroll run backward.
		if (winner == true || MoveUpScript.death == false) {
			renderer.material.mainTextureOffset += 50.0f * -scrollSpeed * Time.deltaTime;

		}


	}
}
