/*
 * Copies the object's position at Start into the static startpos.
 */
using UnityEngine;

public class Status : MonoBehaviour {

	public static Vector3 startpos;

	void Start () {
		startpos=transform.position;
	}
}
