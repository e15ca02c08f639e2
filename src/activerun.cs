using UnityEngine;

/// <summary>
/// The three AI components stay disabled from Start until Space is pressed, and then all are
/// enabled together.
/// </summary>
public class activerun : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<FreeAI>().enabled=false;
		GetComponent<DistanceActive>().enabled=false;
		GetComponent<AICount>().enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)){
				GetComponent<FreeAI>().enabled=true;
				GetComponent<DistanceActive>().enabled=true;
				GetComponent<AICount>().enabled=true;
		}
	}
}
