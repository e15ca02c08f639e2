/*
 * Eases the camera toward DieCam while looking at the object tagged deadbody for two seconds. Then
 * it restores normal time, returns to Status.startpos, and turns off its camera, the HeadShotTxt
 * text and this component.
 */
using UnityEngine;
using System.Collections;

public class camermovement : MonoBehaviour {
	private GameObject target;
	private Vector3 resetpos;
	
	private bool startnow;
	
	// Use this for initialization
	void Start () {
		
		target=GameObject.Find("DieCam");
		
		
		resetpos=Status.startpos;
	}
	
	// Update is called once per frame
	void Update () {
		
		// waitforcam sets startnow at once, so only one coroutine starts. When it finishes, it
		// disables this component, which stops Update from starting another.
		if(!startnow){
			StartCoroutine(waitforcam());
	
		}
		
		if (startnow) {
			
			transform.position = Vector3.Lerp(transform.position,GameObject.Find("DieCam").transform.position, 0.6f * Time.deltaTime);
			transform.LookAt(GameObject.FindWithTag("deadbody").transform);
			
		}
	}
	
	IEnumerator waitforcam(){
		
		startnow = true;
		GetComponent<camermovement>().enabled=true;
		// WaitForSeconds uses scaled time, so if timeScale is still 0.2, the two seconds last
		// about ten real seconds.
		yield return new WaitForSeconds(2);
		Time.timeScale=1;
		startnow=false;
		
		transform.position=resetpos;
		transform.camera.enabled=false;
	
		if(GameObject.Find ("GunView")){
			GameObject.Find ("GunView").transform.camera.nearClipPlane=0.01f;
		}
		
		GameObject.Find("HeadShotTxt").guiText.text=string.Empty;
		GetComponent<camermovement>().enabled=false;
		
	}
	
}
