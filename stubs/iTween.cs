// Stand-in for the iTween library: MoveTo slides an object in a straight line, driven by the engine's frame loop.
using UnityEngine;
using System;
using System.Collections;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float delay, time, elapsed;

	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for(int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args){
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = new Vector3(get(args, "x"), get(args, "y"), get(args, "z"));
		tween.delay = get(args, "delay");
		tween.time = get(args, "time");
	}

	static float get(Hashtable args, string key){ return Convert.ToSingle(args[key]); }

	void Update(){
		elapsed += Time.deltaTime;
		if(elapsed > delay)
			transform.position = Vector3.Lerp(from, to, (elapsed - delay) / time);
	}
}
