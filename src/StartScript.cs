using UnityEngine;

public class StartScript : MonoBehaviour {
	//Variables used for intro and decision making
	public float startTimer;
	public float alpha;
	public GUITexture tex1;
	public float sceneTimer;
	public static bool flag = false;

	public GameObject white;
	public bool once;
	
	void Start () {
		flag = false;
		white = GameObject.FindGameObjectWithTag ("Exception");
		renderer.material.color = new Color (renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0.0f);
	}
	
	void Update () {
		
		// Static flag set by WhiteScript starts the fade; Start clears it at each load.
		if (flag){
			if(!once){
				// Removes WhiteScript once so its intro logic stops running.
				Destroy(white.GetComponent<WhiteScript>());
				once = true;
			}
			startTimer += Time.deltaTime;
			// Alpha reaches full after 0.25 s; the next scene loads at three seconds.
			alpha = Mathf.Lerp (0.0f, 1f, startTimer * 4f);
			renderer.material.color = new Color (renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);

			if(startTimer>3f){
				Application.LoadLevel("First");
			}
		}
	}
}
