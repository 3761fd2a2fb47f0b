/*
 * Mind that plays a voice line chosen by favour and resolves in one of three ways. If it touches
 * the Player, it spawns a light at the Happy object, destroys Happy and itself, sets
 * LightScript.victory and lowers scrollerBG.force by 3. If Happy comes within one unit first, it
 * destroys Happy and one Light-tagged object, clears victory and raises force by 3. After five
 * seconds, or once scrollerBG.winner is set, it destroys Happy and itself without changing force.
 * Each outcome clears aliveMind, which ObjectSpawn checks before spawning another platform and
 * Happy.
 */
using UnityEngine;

//Mind is the one who decides who the player loves
public class MindScript : MonoBehaviour {

	public AudioClip crisis1;
	public AudioClip crisis2;
	public AudioClip crisis3;
	public AudioClip crisis4;

	public AudioClip fail1;
	public AudioClip fail2;
	public AudioClip fail3;
	public AudioClip fail4;

	public AudioClip love1;
	public AudioClip love2;
	public AudioClip love3;
	public AudioClip love4;

	public AudioClip no;
	public AudioSource ad;
	
	public static int[] array = new int[4] {0,0,0,0};
	public static int favour;
	public static int index = 0;
	public int rand;
	public float changeTimer;
	public float destroyTimer;
	private float sum;
	public static float strength = 0;
	bool flag;

	public static bool aliveMind = false;

	public GameObject player;
	public GameObject happy;
	public GameObject light;
	
	public float dist;
	
	Vector3 targetPos;
	
	//Movement speed
	public Vector3 speed = new Vector3 (0,0.005f,0);
	
	// Use this for initialization
	void Start () {
	
		happy = GameObject.FindGameObjectWithTag ("Happy");
		aliveMind = true;
		rigidbody.isKinematic = true;

	
		// rand spans 0 to 4 and favour spans 0 to 3. With rand 4, or with favour 3, no branch
		// matches and no clip is assigned here.
		rand = Random.Range (0, 5);
		
		if (!flag)
			favour = Random.Range (0, 4);
		
		if (favour == 0) {
			if (rand == 0) {
				ad.clip = crisis1;
				ad.Play ();
			}
			if (rand == 1) {
				ad.clip = crisis2;
				ad.Play ();
			}
			if (rand == 2) {
				ad.clip = crisis3;
				ad.Play ();
			}
			if (rand == 3) {
				ad.clip = crisis4;
				ad.Play ();
			}
			
		} 
		
		if (favour == 1) {
			if (rand == 0) {
				ad.clip = fail1;
				ad.Play ();
			}
			if (rand == 1) {
				ad.clip = fail2;
				ad.Play ();
			}
			if (rand == 2) {
				ad.clip = fail3;
				ad.Play ();
			}
			if (rand == 3) {
				ad.clip = fail4;
				ad.Play ();
			}
		} 
		
		if (favour == 2) {
			if (rand == 0) {
				ad.clip = love1;
				ad.Play ();
			}
			if (rand == 1) {
				ad.clip = love2;
				ad.Play ();
			}
			if (rand == 2) {
				ad.clip = love3;
				ad.Play ();
			}
			if (rand == 3) {
				ad.clip = love4;
				ad.Play ();
			}
			
		} 
		
	}
	
	void  OnCollisionEnter  ( Collision collide )
	{
		if(collide.gameObject.tag == "Player"){
			
			aliveMind = false;
			
			// The light spawns at Happy's x and y, at a fixed depth.
			targetPos = new Vector3(happy.transform.position.x,happy.transform.position.y, 14.89487f);
			Instantiate(light, targetPos, Quaternion.identity);
			Destroy(happy);
			LightScript.victory = true;
			
			//Gives less force to cope with current
			scrollerBG.force -= 3;
			
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {


		dist = Vector3.Distance(happy.transform.position, transform.position);

	
		if(dist<1){
			  
			ad.clip = no;
			ad.PlayOneShot(no);
			
			Destroy(GameObject.FindGameObjectWithTag ("Happy"));
			MindScript.aliveMind = false;
			
			// If player is to close before confrontation it will all be in vain
			Destroy(GameObject.FindGameObjectWithTag ("Light"));
			LightScript.victory = false;
			
			//Lost lots of power
			scrollerBG.force += 3;
			Destroy(gameObject);
		}



		// Once the clip stops and five seconds of silence accumulate, ad.Play is called on every
		// frame the source is silent, because changeTimer is never reset.
		if(!ad.isPlaying){
			changeTimer += Time.deltaTime;

		
			if(changeTimer > 5)
				ad.Play ();
		}
		
		// destroyTimer counts from Start whatever the audio does, so the mind lasts at most about
		// five seconds.
		destroyTimer += Time.deltaTime;
		
		if(destroyTimer > 5f){
			Destroy(happy);
			MindScript.aliveMind = false;
			Destroy(gameObject);
		}

		if (scrollerBG.winner) {
			Destroy(happy);
			MindScript.aliveMind = false;
			Destroy(gameObject);
		}
	}
}
