/*
 * Each test opens an empty Hunt level, places only the objects a script finds by name or tag,
 * steps frames, and checks positions, directions, Time.timeScale and static fields. Collisions are
 * faked with SendMessage.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HuntTests {

	/// <summary>
	/// The shot joins the scene. SendMessage calls OnCollisionEnter on every component of the
	/// target, so Hit_Body and bstatus both see each hit.
	/// </summary>
	static void bullet(GameObject target, string tag){
		GameObject shot = new GameObject("shot");
		shot.tag = tag;
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = shot });
	}

	[Fact]
	public void SpaceSwitchesTheAIOn(){
		Host.open("Hunt");
		GameObject player = new GameObject("Player");
		MonoBehaviour[] ai = { player.AddComponent<FreeAI>(), player.AddComponent<DistanceActive>(), player.AddComponent<AICount>() };
		player.AddComponent<activerun>();
		// After two frames, activerun is expected to have switched all three components off.
		Host.frames(2, 0.1f);
		Assert.All(ai, b => Assert.False(b.enabled));
		Input.Press(KeyCode.Space);
		Engine.Frame(0.1f);
		Assert.All(ai, b => Assert.True(b.enabled));
	}

	[Fact]
	public void BulletsAreCountedAndOtherHitsAreNot(){
		Host.open("Hunt");
		GameObject dino = new GameObject("NewDino");
		dino.AddComponent<Hit_Body>();
		dino.AddComponent<bstatus>();
		// Start zeroes the count in the first frame, so this 5 is gone and the result is 2, not 7.
		Hit_Body.zombieCount = 5;
		Engine.Frame(0.1f);
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Debug.Log writes to the console here, so capturing the console collects what bstatus
		// prints; the old writer is restored before the asserts.
		Console.SetOut(output);
		bullet(dino, "Bullet");
		bullet(dino, "Rock");
		bullet(dino, "Bullet");
		Console.SetOut(console);
		Assert.Equal(2, Hit_Body.zombieCount);
		Assert.Equal("hit\nhit\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void KillCamFollowsTheEnemyThenShowsTheDeadDinosaur(){
		Host.open("Hunt");
		GameObject dino = Host.make("NewDino", 10, 0, 0);
		dino.tag = "Enemy";
		dino.AddComponent<Hit_Body>();
		Host.make("DieCam", 0, 10, 0);
		Host.make("NewDino_dead(Clone)", 5.6f, 0, 0);
		Transform cam = Host.make("KillCam", 0, 2, 0).AddComponent<camaction>().transform;
		Engine.Frame(0.1f);
		Host.near(new Vector3(8, 2, 0), cam.position);
		// The camera at (8, 2, 0) looks at the dinosaur at (10, 0, 0): (2, -2, 0) divided by its
		// length, 2.828, gives (0.7071, -0.7071, 0).
		Host.near(new Vector3(0.7071f, -0.7071f, 0), cam.forward);
		Assert.Equal(0.2f, Time.timeScale);
		for(int i = 0; i < 3; i++)
			bullet(dino, "Bullet");
		Time.timeScale = 1;
		Engine.Frame(0.1f);
		Host.near(new Vector3(5.6f, 4.4f, 0), cam.position);
		// From 4.4 above the dead dinosaur at (5.6, 0, 0), the view points straight down.
		Host.near(new Vector3(0, -1, 0), cam.forward);
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Fact]
	public void DeathCamRunsTwoSecondsThenPutsEverythingBack(){
		Host.open("Hunt");
		Host.make("DieCam", 0, 10, 0);
		Host.make("Body", 0, 0, 0).tag = "deadbody";
		Camera gunView = new GameObject("GunView").AddComponent<Camera>();
		GUIText headShot = new GameObject("HeadShotTxt").AddComponent<GUIText>();
		headShot.text = "HEADSHOT";
		GameObject cam = Host.make("DeathCam", 0, 0, -10);
		cam.AddComponent<Status>();
		Camera camera = cam.AddComponent<Camera>();
		camermovement movement = cam.AddComponent<camermovement>();
		Time.timeScale = 0.5f;
		// With timeScale at 0.5, this one-second frame advances game time by 0.5 s.
		Engine.Frame(1);
		Host.near(new Vector3(0, 3, -7), cam.transform.position);
		// This is the unit vector from (0, 3, -7) to the body at the origin: (0, -3, 7) divided by
		// √58 ≈ 7.616.
		Host.near(new Vector3(0, -0.3939f, 0.9191f), cam.transform.forward);
		Host.frames(3, 1);
		Assert.True(camera.enabled && movement.enabled);
		Assert.Equal("HEADSHOT", headShot.text);
		Engine.Frame(1);
		Assert.Equal(1f, Time.timeScale);
		Host.near(new Vector3(0, 0, -10), cam.transform.position);
		Assert.False(camera.enabled || movement.enabled);
		Assert.Equal(0.01f, gunView.nearClipPlane);
		Assert.Equal("", headShot.text);
	}

	[Fact]
	public void EscapeOnceWithin25OfTheCapsule(){
		Host.open("Hunt");
		Host.make("Capsule", 0, 0, 0);
		GameObject player = Host.make("Player", 30, 0, 0);
		player.AddComponent<escape>();
		Engine.Frame(0.1f);
		Assert.False(escape.escapenow);
		player.transform.position = new Vector3(20, 0, 0);
		Engine.Frame(0.1f);
		Assert.True(escape.escapenow);
	}
}
