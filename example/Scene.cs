// The host's part of the scene: what Unity loads from the scene file and wires from the Inspector,
// built in code. Art stays blank.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Destroys what a former start left, builds the game's scene (or the test scene) and runs its
	/// first frame. A null apiUrl keeps ApiCall's own.
	/// </summary>
	public static void Build (string apiUrl, bool testScene)
	{
		Host.Reset ();
		if (testScene) {
			BuildTest ();
		} else {
			BuildGame (apiUrl);
		}
		Host.Run (Time.deltaTime);
	}

	static void BuildGame (string apiUrl)
	{
		// Added in this order, so that Objects starts before the scripts that read it.
		GameObject manager = new GameObject ("GameManager");
		Objects objects = manager.AddComponent<Objects> ();
		manager.AddComponent<UIController> ();
		manager.AddComponent<Controller> ();
		new GameObject ("Ads").AddComponent<AdsController> ();
		ApiCall api = manager.AddComponent<ApiCall> ();
		api.Url = apiUrl ?? api.Url;
		manager.AddComponent<BotController> ();

		GameObject canvas = new GameObject ("Canvas");
		objects.Options = Blank ("Options", canvas);
		objects.Game = Blank ("Game", canvas);
		objects.PlayerRedBlue = Rig ("PlayerRedBlue");
		objects.PlayerBlackBlue = Rig ("PlayerBlackBlue");
		objects.HeadStar = new GameObject ("HeadStar");
		objects.HeadStar.SetActive (false);
		objects.HeadStar.AddComponent<StarScript> ();
		foreach (FieldInfo field in typeof (Objects).GetFields ().Where (f => f.GetValue (objects) == null)) {
			GameObject parent = new [] { "Main", "VersionName", "MainBG", "MainSunStar" }.Contains (field.Name) ? canvas
				: field.Name.EndsWith ("OK") || field.Name.EndsWith ("Cancel") ? objects.Options : objects.Game;
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (objects, Blank (field.Name, parent));
			} else if (field.FieldType == typeof (GameObject[])) {
				field.SetValue (objects, Enumerable.Range (0, field.Name.Contains ("Star") ? 5 : 2).Select (i => Blank (field.Name + i, parent)).ToArray ());
			}
		}
		// Saved hidden in the scene: what only a match shows.
		foreach (GameObject hidden in objects.Maps.Concat (objects.IceMaps).Concat (objects.BlueStarEffects).Concat (objects.RedStarEffects).Concat (objects.BlackStarEffects)
			.Concat (new [] { objects.Rematch, objects.Wind, objects.BlueStarEffect, objects.RedStarEffect, objects.BlackStarEffect })) {
			hidden.SetActive (false);
		}
		foreach (GameObject score in new [] { objects.RedScore, objects.BlackScore, objects.BlueScore }) {
			score.AddComponent<Text> ().text = "0";
		}
		objects.MainSunStar.AddComponent<SunStar> ();
		objects.Ready.AddComponent<AnimationMethods> ();
		objects.Wrestle.AddComponent<AnimationMethods> ();

		// Controller plays these by index: the music, the click, the left and the right jump.
		GameObject sounds = new GameObject ("Sounds");
		foreach (string clip in new [] { "Music", "Click", "JumpLeft", "JumpRight" }) {
			sounds.AddComponent<AudioSource> ().clip = new AudioClip { name = clip };
		}

		GameObject ground = new GameObject ("Ground") { tag = "Ground" };
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3 (0, 5, -10);
		camera.AddComponent<Camera> ();
		CameraFollow follow = camera.AddComponent<CameraFollow> ();
		follow.target = ground;
		follow.offset = new Vector3 (0, 2, 0);
	}

	// Hidden, as the scene holds it: its parts wake at its first showing.
	static GameObject Rig (string name)
	{
		GameObject rig = new GameObject (name);
		rig.SetActive (false);
		string[] parts = { "LeftBody", "RightBody", "LeftLeg", "LeftBoot", "RightLeg", "RightBoot", "LeftHead", "RightHead" };
		for (int i = 0; i < parts.Length; i++) {
			GameObject part = Blank (parts [i], rig);
			part.transform.position = new Vector3 (i - 4, 1, 0);
			if (i < 2) {
				part.AddComponent<Rigidbody2D> ();
			} else if (i < 6) {
				part.AddComponent<HingeJoint2D> ();
			} else if (i == 6) {
				part.AddComponent<LeftHead> ();
			} else {
				part.AddComponent<RightHead> ();
			}
		}
		rig.AddComponent<LeftPlayer> ();
		rig.AddComponent<RightPlayer> ();
		return rig;
	}

	static GameObject Blank (string name, GameObject parent)
	{
		GameObject blank = new GameObject (name);
		blank.transform.parent = parent.transform;
		return blank;
	}

	// Test1 pushes Leftbody while E is held and logs once a second; test2 prints.
	static void BuildTest ()
	{
		new GameObject ("Arm").AddComponent<Rigidbody2D> ().isKinematic = true;
		GameObject test = new GameObject ("Test");
		Test1 test1 = test.AddComponent<Test1> ();
		test1.Leftbody = new GameObject ("Leftbody");
		test1.Leftbody.AddComponent<Rigidbody2D> ();
		test1.Rightbody = new GameObject ("Rightbody");
		test1.Rightbody.AddComponent<Rigidbody2D> ();
		test.AddComponent<test2> ();
	}
}
