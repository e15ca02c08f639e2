/*
 * Runs one scripted session through the store, a hunt fed Space, three bullets and a move toward
 * the capsule, and then a death camera, all on the engine's shared static scene, clock and input.
 * Nothing resets Time.timeScale or other static fields between acts, so each act inherits what the
 * one before left.
 */
using System;
using UnityEngine;

// Does the host's part: builds the store and the hunt scenes in code, runs frames, feeds clicks and keys, and prints what came of it.
class Program {

	static GameObject make(string name, float x, float y, float z){
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Prints up to two decimals and drops trailing zeros, so 2 shows as 2 and 0.70711 as 0.71.
	/// </summary>
	static string show(Vector3 v){ return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z); }

	static void frames(int count){
		for(int i = 0; i < count; i++)
			Engine.Frame(0.1f);
	}

	/// <summary>
	/// Clicks the centre of the button's screen rect. Input is cleared after one frame, and the
	/// extra frames let a purchase answer, which is raised a frame later, arrive.
	/// </summary>
	static void click(string name){
		Rect r = GameObject.Find(name).GetComponent<GUITexture>().GetScreenRect();
		Input.Click(r.x + r.width / 2, r.y + r.height / 2);
		frames(3);
	}

	static void Main(){
		Screen.width = 960;
		Screen.height = 540;
		string[] names = { "Store_Text", "noads", "unlockguns", "unlockgunslevels", "Exit_BT", "Buy1", "Buy2", "Buy3" };
		foreach(string name in names)
			make(name, -1, -1, 0).AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 200, 100);
		new GameObject("Store").AddComponent<Store>();
		frames(35);
		foreach(string name in names)
			Console.WriteLine(name + " at " + show(GameObject.Find(name).transform.position));
		click("Buy1");
		// The refused answer leaves NoAds unset, which PlayerPrefs reads as an empty string.
		Console.WriteLine("after Buy1 (answered unpaid): NoAds \"" + PlayerPrefs.GetString(gameEnum.NoAds) + "\"");
		click("Exit_BT");

		GameObject player = make("Player", 60, 0, 0);
		MonoBehaviour[] ai = { player.AddComponent<FreeAI>(), player.AddComponent<DistanceActive>(), player.AddComponent<AICount>() };
		player.AddComponent<activerun>();
		player.AddComponent<escape>();
		GameObject dino = make("NewDino", 10, 0, 5);
		dino.tag = "Enemy";
		dino.AddComponent<Hit_Body>();
		dino.AddComponent<bstatus>();
		make("DieCam", 0, 10, -10);
		make("Capsule", 0, 0, 0);
		make("NewDino_dead(Clone)", 10, 0, 5);
		make("Body", 10, 0, 5).tag = "deadbody";
		Camera gunView = new GameObject("GunView").AddComponent<Camera>();
		GUIText headShot = new GameObject("HeadShotTxt").AddComponent<GUIText>();
		headShot.text = "HEADSHOT";
		camaction killCam = make("KillCam", 0, 5, -20).AddComponent<camaction>();
		Input.Press(KeyCode.Space);
		frames(1);
		Console.WriteLine("AI on after Space: " + ai[0].enabled + " " + ai[1].enabled + " " + ai[2].enabled);
		// Hit_Body.Start ran in the frame above and zeroed the count, so three Bullet hits give 3.
		for(int i = 0; i < 3; i++){
			GameObject shot = new GameObject("Bullet");
			shot.tag = "Bullet";
			dino.SendMessage("OnCollisionEnter", new Collision { gameObject = shot });
		}
		frames(10);
		Console.WriteLine("hits " + Hit_Body.zombieCount + ", kill cam at " + show(killCam.transform.position) + ", looking " + show(killCam.transform.forward) + ", timeScale " + Time.timeScale);
		// This is 20 units from the capsule at the origin, inside the 25 the tests use.
		player.transform.position = new Vector3(20, 0, 0);
		frames(1);
		Console.WriteLine("escape at 20 from the capsule: " + escape.escapenow);

		killCam.enabled = false;
		GameObject deathCam = make("DeathCam", 0, 2, -5);
		// Status goes on before the frames run, so its Start records (0, 2, -5) as startpos.
		deathCam.AddComponent<Status>();
		Camera camera = deathCam.AddComponent<Camera>();
		deathCam.AddComponent<camermovement>();
		frames(110);
		Console.WriteLine("death cam after 2 s: at " + show(deathCam.transform.position) + ", on " + camera.enabled + ", timeScale " + Time.timeScale + ", GunView near clip " + gunView.nearClipPlane + ", HeadShotTxt \"" + headShot.text + "\"");
	}
}
