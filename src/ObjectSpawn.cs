using UnityEngine;

public class ObjectSpawn : MonoBehaviour {
	public static int folkNumber = 0;
	public Rigidbody prefab;
	
	private Rigidbody balloon;
	
	public Rigidbody chain;
	public Rigidbody lon;
	public Rigidbody folk;
	public Rigidbody happy;
	public Rigidbody plat;
	
	private float timer;
	private float chainTimer = 0;
	private float longChainTimer = 0;
	private float platTimer = 0;
	private float folkTimer = 0;
	// Use this for initialization
	void Start () {
		MindScript.aliveMind = false;
	}
	
	// Update is called once per frame
	void Update () {
		//Spawn balloon every 0.8 sec
		if (timer > 0.8f) {
			// Balloons keep spawning after a win; everything below is stopped by it.
			Instantiate(prefab, new Vector3 (Random.Range(-14f,11f),Random.Range(-9f,6f),16), Quaternion.identity);
			timer = 0;
		}
		timer += Time.deltaTime;
		
		
		if (!scrollerBG.winner) {
			//Spawn chain obstacle
			if (chainTimer > 2f) {
				Instantiate (chain, new Vector3 (Random.Range (-13f, 10f), Random.Range (-12f, 5f), 16), Quaternion.identity);
				chainTimer = 0;
			}
			
			//Spawn Long chain obstacle
			if (longChainTimer > 6f) {
				Instantiate (lon, new Vector3 (Random.Range (-13f, 10f), Random.Range (-12f, 5f), 16), Quaternion.identity);
				longChainTimer = 0;
			}
			
			//Spawn a platform with a folk tied to it and mind decision
			if (platTimer > 6f && MindScript.aliveMind == false) {
				Instantiate (plat, new Vector3 (Random.Range (-14f, 11f), Random.Range (-9f, 9f), 16), Quaternion.identity);
				Instantiate (happy, new Vector3 (Random.Range (-14f, 11f), Random.Range (-9f, 9f), 16), Quaternion.identity);
				platTimer = 0;
			}
			
			//Spawn folk
			if (folkTimer > 10f) {
				Instantiate (folk, new Vector3 (Random.Range (-14f, 11f), Random.Range (-9f, 9f), 16), Quaternion.identity);
				// Counted but never decremented here.
				folkNumber++;
				folkTimer = 0;
			}

			chainTimer += Time.deltaTime;
			folkTimer += Time.deltaTime;
			
			
			//Adding time to those timers will stop their timer
			if (MindScript.aliveMind == false) {
				longChainTimer += Time.deltaTime;
				platTimer += Time.deltaTime;
			}
			
		}
	}
}
