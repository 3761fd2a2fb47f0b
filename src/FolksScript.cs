/*
 * Folk that chases the player and sets Player.punish on contact. It plays a random voice clip,
 * then alternates that clip with random laugh clips. Start finds the Player-tagged object and
 * makes the body kinematic, so Translate alone moves it. Each frame it steps toward the player
 * plus a fixed offset. It destroys itself once LightScript.victory or scrollerBG.winner is set.
 */
using UnityEngine;

//Moves folks towards player. When colliding apply punisment for player
public class FolksScript : MonoBehaviour {

	public AudioSource ad;
	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;

	public AudioClip laugh1;
	public AudioClip laugh2;
	public AudioClip laugh3;
	public AudioClip laugh4;
	public AudioClip laugh5;

	public AudioClip pain;

	AudioClip altclip;

	public int rand;
	public bool laughFlag = true;

	public float speed = 4f;

	public float destroyTimer;

	public float attackTimer;

	public Texture tex1;

	public static bool destroyFlag = false;

	Vector3 offset = new Vector3 (2,2,0);

	public Transform player;
	public GameObject ball;
	public GameObject chain; 

	private Transform myTransform;

	Vector3 targetDir;
	
	// Use this for initialization
	private void Awake()
	{
		myTransform = transform;
	}
	
	void Start () {

		player = GameObject.FindGameObjectWithTag("Player").transform;
		rigidbody.isKinematic = true;

		rand = Random.Range(0, 4);

		if(rand == 0){
			ad.clip = clip1;
			ad.Play();
		}
		
		if(rand == 1){
			ad.clip = clip2;
			ad.Play();
		}
		
		if(rand == 2){
			ad.clip = clip3;
			ad.Play();
		}
		
		if(rand == 3){
			ad.clip = clip4;
			ad.Play();
		}

	}
	


	// Update is called once per frame
	void Update () {



		// When a clip ends, laughFlag toggles: a laugh follows the voice clip, then the voice clip
		// saved in altclip replays, so the two alternate.
		if(!ad.isPlaying){
			if(laughFlag){
				altclip = ad.clip;
				rand = Random.Range(0, 5);
				
				if(rand == 0){
					ad.clip = laugh1;
					ad.Play();
				}
				
				if(rand == 1){
					ad.clip = laugh2;
					ad.Play();
				}
				
				if(rand == 2){
					ad.clip = laugh3;
					ad.Play();
				}
				
				if(rand == 3){
					ad.clip = laugh4;
					ad.Play();
				}
				
				if(rand == 4){
					ad.clip = laugh5;
					ad.Play();
				}
				laughFlag = false;
				
			}
			else{
				ad.clip = altclip;
				ad.Play();
				laughFlag = true;
			}
			
		}

		
		// The step scales with the gap. A gap of (10,0,0) after the offset gives 40 units per
		// second at speed 4, and the step shrinks as the folk closes in.
		targetDir = player.position - transform.position+offset;

		transform.Translate (targetDir * speed * Time.deltaTime);
		attackTimer += Time.deltaTime;

		if(LightScript.victory)
			Destroy(gameObject);

		if (scrollerBG.winner) {
			Destroy(gameObject);
		}

	}



	void  OnCollisionEnter  ( Collision collide )
	{ 
		if(collide.gameObject.tag == "Player"){
			Player.punish = true;
		}
	}
}
