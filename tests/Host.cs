/*
 * Helpers the tests share. Every test touches the engine's static scene, clock and prefs, so the
 * assembly attribute stops the tests from running in parallel.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host {

	public static void open(string level){
		Application.LoadLevel(level);
		// LoadLevel leaves the clock alone, so each test restarts it here.
		Time.time = 0;
		Time.timeScale = 1;
	}

	public static GameObject make(string name, float x, float y, float z){
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	public static void frames(int count, float seconds){
		for(int i = 0; i < count; i++)
			Engine.Frame(seconds);
	}

	public static void near(Vector3 expected, Vector3 actual){
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
