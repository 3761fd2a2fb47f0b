/*
 * Happy object that plays one of four random clips at start and drifts toward the Mind-tagged
 * object while MindScript.aliveMind is true. Its speed starts between 0.5 and 1. After two seconds
 * it is redrawn between 0.6 and 1.1 every frame.
 */
using UnityEngine;

public class HappyScript : MonoBehaviour {

	public float liveTime;
	public float distance;

	public GameObject folk;

	Vector3 moveDir;

	public float speed = 0.5f;

	public GameObject mind;
	public float changeTimer;

	public AudioSource ad;
	public AudioClip clip1;
	public AudioClip clip2;
	public AudioClip clip3;
	public AudioClip clip4;
	public int random;

	void Start () {
		random = Random.Range(0,4);
		if(random == 0){
			ad.clip = clip1;
			ad.PlayOneShot(clip1);
		}
		
		if(random == 1){
			ad.clip = clip2;
			ad.PlayOneShot(clip2);
		}
		
		if(random == 2){
			ad.clip = clip3;
			ad.PlayOneShot(clip3);
		}
		
		if(random == 3){
			ad.clip = clip4;
			ad.PlayOneShot(clip4);
		}
		mind = GameObject.FindGameObjectWithTag("Mind");

		speed = Random.Range(0.5f, 1f);

	}

	void Update () {
		liveTime += Time.deltaTime;
		
		// When aliveMind is false, moveDir keeps its last value and the object keeps drifting that
		// way.
		if(MindScript.aliveMind){
			moveDir = mind.transform.position - transform.position;
		}

		if(changeTimer > 2f)
			speed = Random.Range (0.6f, 1.1f);

		transform.Translate(moveDir*speed*Time.deltaTime);
		changeTimer += Time.deltaTime;
	}
}
