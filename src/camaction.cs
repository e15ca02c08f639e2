/*
 * Steers the camera and sets Time.timeScale to 0.2. Once Hit_Body.zombieCount reaches 3, it eases
 * toward DieCam and looks at the object named NewDino_dead(Clone). Otherwise, while any object
 * tagged Enemy exists, it follows a point 2 units above that object.
 */
using UnityEngine;

public class camaction : MonoBehaviour {


 public static bool bullethit;
	
	// Use this for initialization
	void Start () {
	bullethit=false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Hit_Body.zombieCount>=3){

			// Lerp with 3 * deltaTime closes a share of the gap each frame. deltaTime shrinks with
			// timeScale, so at 0.2 the camera moves five times slower in real time.
			transform.position = Vector3.Lerp(transform.position,GameObject.Find("DieCam").transform.position,3 * Time.deltaTime);
			transform.LookAt(GameObject.Find("NewDino_dead(Clone)").transform);
			Time.timeScale=0.2f;
			
		}else if(GameObject.FindWithTag("Enemy") != null){

			Vector3 aboveenemy = new Vector3 (GameObject.FindWithTag("Enemy").transform.position.x,GameObject.FindWithTag("Enemy").transform.position.y+ 2,GameObject.FindWithTag("Enemy").transform.position.z);
			transform.position = Vector3.Lerp (transform.position,aboveenemy ,8 * Time.deltaTime);
			transform.LookAt(GameObject.FindWithTag("Enemy").transform);
			Time.timeScale=0.2f;
			
		}
	}
}
