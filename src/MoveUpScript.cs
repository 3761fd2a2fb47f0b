/*
 * Rising hazard that climbs by factor times speed each second and ends the run when it touches the
 * Player. On contact it destroys every Light-tagged object and sets the static death flag. That
 * flag stops its climb and is read by Player. OnGUI draws a vertical gauge whose filled part
 * shrinks as the distance to the player grows.
 */
using UnityEngine;

public class MoveUpScript : MonoBehaviour {
	/// <summary>
	/// Static, so it outlives a scene reload; Start clears it.
	/// </summary>
	public static bool death = false;
	public Vector2 pos;
	public Vector2 size;

	public Texture2D empty;
	public Texture2D full;
	public GUIStyle progress_empty;
	public GUIStyle progress_full;

	public GameObject player;
	float distance = 0f;

	public GUIText text;
	
	public Vector3 speed = new Vector3(0,1.0f,0); //speed

	
	public float factor = 1.2f; 

	void OnGUI()
	{
		//draw the background:
		GUI.BeginGroup(new Rect(pos.x,pos.y,size.x, size.y));
		GUI.Box(new Rect(0,0,size.x,size.y),empty, progress_empty);

		Debug.Log(size.y);
		//draw the filled-in part:
		GUI.BeginGroup(new Rect(0,0,size.x,size.y * (1-distance)));
		GUI.Box(new Rect(0,0,size.x,size.y),full, progress_full);
		GUI.EndGroup();
		
		GUI.EndGroup();
	}


	void Start () {
		death = false;
		player = GameObject.FindGameObjectWithTag("Player");


		text.enabled = true;
	}
		
	
	void Update () {

		text.text = "Force:"+scrollerBG.force;

		// Scaling by 0.001 means a distance of 100 units hides a tenth of the filled bar.
		distance = Vector3.Distance(transform.position,player.transform.position)*0.001f;

		if(!death)
			transform.Translate (factor*speed*Time.deltaTime);
		
	}
	
	void  OnCollisionEnter ( Collision col )
	{
		if(col.gameObject.tag == "Player"){

			GameObject[] lights = GameObject.FindGameObjectsWithTag("Light");
			for (var i = 0 ; i < lights.Length ; i ++)
				Destroy(lights[i]);

			death = true;

		}
	}
}
