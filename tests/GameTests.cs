/*
 * Drives the built game scene as a player would and checks Objects.Instance afterwards. Play
 * starts the scene on a fresh or reused PlayerPrefs file and calls UIController handlers by name
 * through reflection. It also fakes a head landing on the ground and captures console output.
 * Tests advance time with Host.Run, so each wait is a chosen number of seconds. A second
 * Play.Start with newPrefs false reopens the previous file, which is how saved options and answers
 * are checked across restarts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the scene that example/ builds, with a PlayerPrefs file of its own.
static class Play
{
	/// <summary>
	/// Path of the prefs file in use, kept between calls so that Start(newPrefs: false) can reopen
	/// it.
	/// </summary>
	public static string Prefs;

	public static void Start (string apiUrl = null, bool newPrefs = true)
	{
		if (newPrefs) {
			// A GUID name gives every fresh start an empty file that no earlier test has written.
			Prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json");
		}
		// Set before Scene.Build so the scene reads the chosen file while it starts.
		PlayerPrefs.Path = Prefs;
		// The false argument builds the game scene; TestScenePushesWhileEHeldAndLogsUntilX passes
		// true to build the key-driven test scene.
		Scene.Build (apiUrl, false);
	}

	// As a button's On Click calls it.
	public static void Click (string handler) => typeof (UIController).GetMethod (handler).Invoke (UIController.Instance, null);

	// As the physics would when that head touches the floor.
	public static void Hit (string head) => GameObject.Find (head).SendMessage ("OnCollisionEnter2D", new Collision2D (GameObject.Find ("Ground")));

	// What the stand-ins print while the action runs.
	public static string Output (Action action)
	{
		// The previous writer is restored in finally, so a throwing action cannot leave later
		// tests writing into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}

public class GameTests
{
	static Objects O => Objects.Instance;

	/// <summary>
	/// Both LeftPlayer and RightPlayer are fetched from the parent of LeftBody, so this helper
	/// relies on both scripts sitting on that one rig object.
	/// </summary>
	static T Rig<T> () where T : Component => GameObject.Find ("LeftBody").transform.parent.gameObject.GetComponent<T> ();

	[Fact]
	public void StartShowsOnlyTheMainScreen ()
	{
		// The screen is 1080x1920 only while Start runs and changes afterwards, so the rect height
		// 0.9375 must be the value fixed at start.
		Screen.width = 1080;
		Screen.height = 1920;
		Play.Start ();
		Screen.width = 768;
		Screen.height = 1280;
		Assert.True (O.Main.activeInHierarchy && O.MainBG.activeInHierarchy);
		Assert.False (O.Options.activeInHierarchy);
		Assert.False (O.Game.activeInHierarchy);
		Assert.True (Options.Music && Options.SoundEffect && !Options.IceLevel && !Options.Endless && !Options.Wind);
		Assert.Equal (1.5f, Time.timeScale);
		Assert.Equal (0.9375f, Camera.main.rect.height);
		float sun = O.MainSunStar.transform.rotation.eulerAngles.z;
		Host.Run (1);
		// One second of Host time must turn the sun star by 10 degrees, compared to two decimal
		// places.
		Assert.Equal (sun + 10, O.MainSunStar.transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void CameraEasesTowardItsTargetAndChangesColor ()
	{
		Play.Start ();
		Transform camera = Camera.main.transform;
		camera.position = new Vector3 (0, 5, -10);
		Host.Run (0.02f);
		// A single 0.02 s step moves y from 5 to 5.25, which checks one step of the ease rather
		// than arrival. z must stay at -10.
		Assert.Equal (5.25f, camera.position.y, 4);
		Assert.Equal (-10f, camera.position.z);
		CameraFollow.Instance.ChangeColor (CameraColor.YELLOW);
		// The implicit Color32 conversion divides each channel by 255, so yellow is compared as
		// (252/255, 199/255, 0, 1).
		Assert.Equal ((Color)new Color32 (252, 199, 0, 255), Camera.main.backgroundColor);
	}

	[Fact]
	public void AnimationEventsPlayTheClickAndHide ()
	{
		Play.Start ();
		Play.Click ("Main_TwoPlayer");
		// SendMessage calls the animation-event methods by name, the same way the animator fires
		// them.
		Assert.Contains ("Sound: Click", Play.Output (() => O.Ready.SendMessage ("PlayJump")));
		O.Ready.SendMessage ("HideThis");
		Assert.False (O.Ready.activeSelf);
	}

	[Fact]
	public void LinksOpenTheirUrlsShareAndQuit ()
	{
		Play.Start ();
		string opened = Play.Output (() => {
			foreach (string link in new [] { "Main_MoreGames", "Main_RateUs", "Main_FacebookShare", "Main_TwitterShare", "Main_GeneralShareUS" }) {
				Play.Click (link);
			}
		});
		Assert.Contains ("OpenURL: market://search?q=pname:com.example.moregames", opened);
		Assert.Contains ("OpenURL: market://search?q=pname:com.example.tapgame", opened);
		Assert.Contains ("OpenURL: https://www.facebook.com/sharer/", opened);
		Assert.Contains ("OpenURL: https://twitter.com/intent/tweet", opened);
		// On Android the general share goes through an ACTION_SEND chooser intent and not through
		// OpenURL.
		Assert.Contains ("startActivity: android.content.Intent.createChooser(android.content.Intent {setAction(android.content.Intent.ACTION_SEND); setType(text/plain); putExtra(", opened);
		Play.Click ("Main_Exit");
		Assert.True (Host.Quitting);
	}

	[Fact]
	public void RateAnswerIsSavedAndMainShows ()
	{
		Play.Start ();
		Play.Click ("Main_Options");
		Assert.Contains ("OpenURL: market://", Play.Output (() => Play.Click ("RateUS_Yes")));
		Assert.True (O.Main.activeSelf);
		Play.Click ("RateUS_Later");
		Play.Start (newPrefs: false);
		// The answer survives a restart on the same file, so RateUS_Later must save it and not
		// only buffer it.
		Assert.Equal ("later", DataIO.ReadDataStr ("rate"));
	}

	[Fact]
	public void TestScenePushesWhileEHeldAndLogsUntilX ()
	{
		// Set before the build so the test scene's first log line can be recognised.
		StaticClass.str2 = "str2 printed";
		string log = Play.Output (() => Scene.Build (null, true));
		Assert.Contains ("str2 printed", log);
		Assert.Contains ("selam", log);
		Assert.False (GameObject.Find ("Arm").GetComponent<Rigidbody2D> ().isKinematic);
		Rigidbody2D left = GameObject.Find ("Leftbody").GetComponent<Rigidbody2D> ();
		Host.Press (KeyCode.E);
		Host.Run (0.1f);
		// Holding E for 0.1 s leaves Leftbody moving at 40 on x; after release and another 0.1 s
		// it reads 50.
		Assert.Equal (40f, left.velocity.x);
		Host.Release (KeyCode.E);
		Host.Run (0.1f);
		Assert.Equal (50f, left.velocity.x);

		Host.Press (KeyCode.X);
		// After X, three seconds pass with no "selam" printed; one frame after Y it prints again.
		Assert.DoesNotContain ("selam", Play.Output (() => Host.Run (3)));
		Host.Press (KeyCode.Y);
		Assert.Contains ("selam", Play.Output (() => Host.Run (0.02f)));
	}

	[Fact]
	public void TwoPlayersPressBothSidesAfterTheCountdown ()
	{
		Play.Start ();
		Play.Click ("Main_TwoPlayer");
		Assert.True (O.PlayerRedBlue.activeSelf && O.Red.activeSelf && O.Blue.activeSelf && O.LeftButton.activeSelf && O.RightButton.activeSelf);
		Assert.True (O.Ready.activeSelf);
		Play.Click ("Game_LeftButtonPress");
		Host.Run (2);
		// A press made during the Ready countdown is no longer set once 2 s have run.
		Assert.False (Rig<LeftPlayer> ().Press);

		string sounds = Play.Output (() => {
			Play.Click ("Game_LeftButtonPress");
			Play.Click ("Game_RightButtonPress");
			Host.Run (0.02f);
		});
		Assert.Contains ("JumpLeft", sounds);
		Assert.Contains ("JumpRight", sounds);
		// The left leg runs at 600 and the right at -600, mirror images for the two sides.
		Assert.Equal (600f, GameObject.Find ("LeftLeg").GetComponent<HingeJoint2D> ().motor.motorSpeed);
		Assert.Equal (-600f, GameObject.Find ("RightLeg").GetComponent<HingeJoint2D> ().motor.motorSpeed);
		Play.Click ("Game_RightButtonRelease");
		// Releasing the right button clears only the right rig's Press.
		Assert.True (Rig<LeftPlayer> ().Press);
		Assert.False (Rig<RightPlayer> ().Press);
	}

	[Fact]
	public void OnePlayerBotPressesTheBlackRig ()
	{
		Play.Start ();
		Play.Click ("Main_OnePlayer");
		Assert.True (O.PlayerBlackBlue.activeSelf && O.Black.activeSelf && O.Blue.activeSelf && O.RightButton.activeSelf);
		Assert.False (O.LeftButton.activeSelf || O.PlayerRedBlue.activeSelf);
		Host.Run (2.2f);
		// Within 2.2 s the bot has pressed the left rig, which the Black player drives.
		Assert.True (Rig<LeftPlayer> ().Press);
		Play.Click ("Game_RightButtonPress");
		Assert.True (Rig<RightPlayer> ().Press);
	}

	[Fact]
	public void FifthPointWinsAndRematchClearsIt ()
	{
		Play.Start ();
		Play.Click ("Main_TwoPlayer");
		Host.Run (2);
		Transform body = GameObject.Find ("LeftBody").transform;
		Vector3 start = body.position;
		// The body is displaced and given speed so that the reset after the point can be seen.
		body.position = start + new Vector3 (3, 0, 0);
		body.GetComponent<Rigidbody2D> ().velocity = new Vector2 (4, 0);
		// A right head on the ground gives red, the left side, its point.
		Play.Hit ("RightHead");
		Assert.NotNull (GameObject.Find ("HeadStar(Clone)"));
		Assert.True (O.LeftStarOne.activeSelf);
		Assert.Equal ("1", O.RedScore.GetComponent<UnityEngine.UI.Text> ().text);
		// A second landing within the same round scores nothing, so the score stays at 1.
		Play.Hit ("RightHead");
		Assert.Equal ("1", O.RedScore.GetComponent<UnityEngine.UI.Text> ().text);
		Host.Run (2.1f);
		Assert.Null (GameObject.Find ("HeadStar(Clone)"));
		Host.Run (1);
		// 3.1 s after the point the rig is back at its start position with zero velocity.
		Assert.Equal (start, body.position);
		Assert.Equal (new Vector2 (0, 0), body.GetComponent<Rigidbody2D> ().velocity);

		Play.Hit ("LeftHead");
		Assert.True (O.RightStarOne.activeSelf);
		for (int point = 2; point <= 5; point++) {
			// Each loop waits 3 s for the next live round, because a landing between rounds does
			// not count. This takes red from 2 to 5.
			Host.Run (3);
			Play.Hit ("RightHead");
		}
		Assert.True (O.LeftStarFive.activeSelf && O.RedWins.activeSelf && O.RedWinsText.activeSelf && O.Rematch.activeSelf);
		Assert.False (O.BlueWins.activeSelf);
		Host.Run (3);
		// Three seconds after the win, no new round has been readied.
		Assert.False (Controller.Instance.readyGame);

		Play.Click ("Game_Rematch");
		Assert.False (O.LeftStarOne.activeSelf || O.RightStarOne.activeSelf || O.RedWins.activeSelf || O.Rematch.activeSelf);
		Assert.Equal ("0", O.RedScore.GetComponent<UnityEngine.UI.Text> ().text);
		Assert.True (O.PlayerRedBlue.activeSelf && O.LeftButton.activeSelf && O.Ready.activeSelf);
	}

	[Fact]
	public void EndlessCountsPastFiveWithoutAWinner ()
	{
		Play.Start ();
		Play.Click ("Main_Options");
		Play.Click ("Options_Endless");
		Play.Click ("Options_Back");
		Play.Click ("Main_OnePlayer");
		// Each loop waits 3 s for a live round and then scores for blue, six points in all.
		for (int point = 1; point <= 6; point++) {
			Host.Run (3);
			Play.Hit ("LeftHead");
		}
		Assert.Equal ("6", O.BlueScore.GetComponent<UnityEngine.UI.Text> ().text);
		// Past five the stars stay at five while the score text keeps counting.
		Assert.True (O.RightStarFive.activeSelf);
		Assert.False (O.BlueWins.activeSelf || O.Rematch.activeSelf);
	}

	[Fact]
	public void HeadOnTheGroundOutsideALiveRoundScoresNothing ()
	{
		Play.Start ();
		Play.Click ("Main_TwoPlayer");
		// The hit lands before the countdown has run, so the round is not live yet.
		Play.Hit ("LeftHead");
		Assert.Null (GameObject.Find ("HeadStar(Clone)"));
		Assert.Equal ("0", O.BlueScore.GetComponent<UnityEngine.UI.Text> ().text);
		Assert.False (O.RightStarOne.activeSelf);
	}

	[Fact]
	public void OptionsAreSavedAndReadBackAtTheNextStart ()
	{
		Play.Start ();
		Assert.True (O.Audios [0].isPlaying);
		Play.Click ("Main_Options");
		Assert.True (O.MusicOK.activeSelf && O.SoundEffectOK.activeSelf && O.WindCancel.activeSelf && O.IcelevelCancel.activeSelf);
		// Each click flips its option, turning the default OK and Cancel marks the other way.
		foreach (string option in new [] { "Options_Music", "Options_SoundEffect", "Options_Icelevels", "Options_Wind" }) {
			Play.Click (option);
		}
		Assert.False (O.Audios [0].isPlaying);
		Assert.True (O.MusicCancel.activeSelf && O.SoundEffectCancel.activeSelf && O.IcelevelOK.activeSelf && O.WindOK.activeSelf);

		Play.Start (newPrefs: false);
		Assert.False (O.Audios [0].isPlaying);
		Assert.True (Options.IceLevel && Options.Wind && !Options.Music && !Options.SoundEffect && !Options.Endless);
		string sounds = Play.Output (() => {
			Play.Click ("Main_TwoPlayer");
			Host.Run (2);
			Play.Click ("Game_LeftButtonPress");
		});
		Assert.DoesNotContain ("Sound:", sounds);
		// With ice levels on, only ice maps are active and no normal map is.
		Assert.True (O.Wind.activeSelf && Array.Exists (O.IceMaps, map => map.activeSelf));
		Assert.False (Array.Exists (O.Maps, map => map.activeSelf));
		Assert.Equal ((Color)new Color32 (0, 219, 255, 255), Camera.main.backgroundColor);
		Host.Run (1);
		// After one second of wind, both bodies are moving toward positive x.
		Assert.True (Rig<LeftPlayer> ().BodyRb.velocity.x > 0 && Rig<RightPlayer> ().BodyRb.velocity.x > 0);

		Play.Click ("Main_Options");
		Play.Click ("Options_Music");
		Assert.True (O.Audios [0].isPlaying);
	}
}
