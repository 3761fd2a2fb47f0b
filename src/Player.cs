/*
 * Player that follows the mouse and drives the game's end states through shared static flags.
 * While neither punished nor dead, it eases toward the mouse's world point, clamped to the play
 * area. Player.punish, set by folks, freezes movement for two seconds and adds 2 to
 * scrollerBG.force once per punishment. MoveUpScript.death spawns a death light, mutes and then
 * replays audio, and after 20 seconds offers a restart. scrollerBG.winner fades in the white
 * object and loads Win after 14 seconds.
 */
using UnityEngine;


public class Player : MonoBehaviour {
	
	public static bool punish = false;
	private bool allow = true;
	public bool once = true;

	public Transform player;
	public Rigidbody folk;
	public Rigidbody happy;
	public Rigidbody plat;
	
	public GameObject light;

	private Vector3 wantedPos;
	public Vector3 pos;
	
	public float punishTimer = 0;
	public float depth = 16f;
	public float startTimer;
	public float deathTimer = 0;

	public GameObject deathLight;
	public GameObject white;
	public float alpha;
	public float winTimer;

	public GUIText tx2;

	public AudioClip clip;
	public AudioSource ad;
	public AudioClip yay;
	public AudioClip pain;

	public bool punishOnce = true;

	private  bool playonce;
	
	// Use this for initialization
	void Start () {	
		punish = false;
		LightScript.victory = false;

		tx2.text = "GAME  OVER ! \n  Press Space to Try Again ";
		tx2.enabled = false;

		white.renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,0.0f);
		pos = new Vector3 (transform.position.x,transform.position.y,13f);

		Instantiate(light, pos, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {

		if (!punish && !MoveUpScript.death) {
						
						Vector3 mousePos = Input.mousePosition;
						wantedPos = Camera.main.ScreenToWorldPoint (new Vector3 (mousePos.x, mousePos.y, depth));
						startTimer += Time.deltaTime;

						// An x left of -14 snaps to -13.5, not to the bound itself.
						if (wantedPos.x <= -14)
								wantedPos.x = -13.5f; 
						if (wantedPos.x >= 11)
								wantedPos.x = 11;
						if (wantedPos.y <= -9)
								wantedPos.y = -9;
						if (wantedPos.y >= 9)
								wantedPos.y = 9;

						// Lerp by deltaTime times 1.5 closes about 1.5% of the gap per frame at
						// 100 fps, which gives an easing follow.
						transform.position = Vector3.Lerp (transform.position, wantedPos, Time.deltaTime * 1.5f);
				}

		if (punish) {
			if(punishOnce){
				ad.clip = pain;
				ad.PlayOneShot(pain);
				scrollerBG.force+=2;
				punishOnce = false;
			}

			punishTimer += Time.deltaTime;
			if(punishTimer>2f){	
				punish = false;
				punishOnce = true;
				punishTimer=0f;
			}
				
		}
		if(MoveUpScript.death){//If caught up 
		if(once){
			Instantiate(deathLight, transform.position, Quaternion.identity);
			// Removing the ObjectSpawn component on this object stops it from spawning anything
			// more.
			Destroy(gameObject.GetComponent <ObjectSpawn> ());
			once = false;
			gameObject.audio.enabled = false;
		}
			
			deathTimer += Time.deltaTime;
			if(deathTimer>=0.3f)
				gameObject.animation.enabled = false;
			
			// Audio stays muted until the clip starts here, so it plays once.
			if(deathTimer>0.5f && !audio.enabled){
				audio.enabled = true;
				audio.clip = clip;
				audio.PlayOneShot(clip);	
			}
			
			if(deathTimer>20f){				
				tx2.enabled = true;
				if(Input.GetButtonDown("Jump"))
					Application.LoadLevel("Start");
			}
		}


		//Won the game
		if(scrollerBG.winner){
			winTimer += Time.deltaTime;
			// alpha reaches 1 after 10 seconds; a winTimer of 5 gives 0.5.
			alpha = Mathf.Lerp(0.0f,1f, winTimer*0.1f);
			white.renderer.material.color = new Color(renderer.material.color.r,renderer.material.color.g,renderer.material.color.b,alpha);

			if(winTimer >14f){
				Application.LoadLevel("Win");
			}
		}


		if(Input.GetButtonDown("Cancel"))
			Application.Quit();



		// playonce lets yay play once per victory and rearms when victory clears.
		if(LightScript.victory){
			if(playonce){
				ad.clip = yay;
				ad.PlayOneShot(yay);
			}
			playonce = false;
		}

		if(!LightScript.victory)
			playonce = true;

	}
}
