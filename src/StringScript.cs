/*
 * Component holding a reference to a balloon transform.
 */
using UnityEngine;

public class StringScript : MonoBehaviour {

	public Transform balloon;
}
