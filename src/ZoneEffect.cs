/*
 * Stores a player and two range values; Start and Update are empty.
 */
using UnityEngine;

public class ZoneEffect : MonoBehaviour {
    public GameObject player;
    public float ranMax;
    public float ranMin;

    void Start() {

    }

    void Update() {

    }
}
