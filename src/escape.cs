using UnityEngine;

public class escape : MonoBehaviour {
public static bool escapenow;
private GameObject target;
	float distance;
	// Use this for initialization
	void Start () {
		
		escapenow=false;
	
	target=GameObject.Find("Capsule");
	
	}
	
	// Update is called once per frame
	void Update () {
			
		distance = Vector3.Distance(transform.position, target.transform.position);
		
		// Turns true within 25 units of Capsule and is only reset to false by Start.
		if(distance<25){
			escapenow=true;
		}
		
		
		
	}
}
