/*
 * Counts Bullet-tagged collisions in one static total that all instances share, zeroed whenever
 * any instance starts.
 */
using UnityEngine;

public class Hit_Body : MonoBehaviour {

	public static int zombieCount;

	void Start () {
		zombieCount=0;
	}

	void OnCollisionEnter (Collision col){
		if(col.gameObject.tag == "Bullet"){
			zombieCount++;
		}
	}
}
