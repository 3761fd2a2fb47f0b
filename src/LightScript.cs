/*
 * Light whose range starts at fixedRange, switches to currentRange on the first Update, then
 * shrinks by 0.1 every half second. Victory removes this component, which freezes the range.
 */
using UnityEngine;

public class LightScript : MonoBehaviour {

	public static bool victory = false;

	public Light light;
	public float updateTimer;
	public float fixedRange = 5.0f;
	public float currentRange = 6f;

	// Use this for initialization
	void Start () {
		light.range = fixedRange;


	}
	
	// Update is called once per frame
	void Update () {
		


		light.range = currentRange;
		updateTimer += Time.deltaTime;

		if(updateTimer > 0.5f){
			currentRange -= 0.1f;
			updateTimer = 0;
		}
		
		if(victory){
			victory = false;
			Destroy(gameObject.GetComponent<LightScript>());
		}


	}
}
