using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Runs the match: the rounds, the scoring, the wind, the options and the sounds.
/// </summary>
public class Controller : SingletonComponent<Controller>
{
	/// <summary>
	/// The no-ads purchase; nothing in the project sells it, so it stays false.
	/// </summary>
	public bool ADS;

	// readyButton: inputs are taken; readyGame: a round is live.
	public bool readyButton, readyGame;

	private const float WindPush = 0.5f;
	private const int WinningPoints = 5;

	private bool twoPlayer;
	private GameObject rig;
	private int leftPoints, rightPoints;
	private Dictionary<Transform, Vector3> startPositions = new Dictionary<Transform, Vector3> ();
	private Dictionary<Transform, Quaternion> startRotations = new Dictionary<Transform, Quaternion> ();

	void Start()
	{
		// At the first start nothing is saved: music and sound effects on, the rest off.
		bool saved = DataIO.ReadDataInt ("Saved") == 1;
		Options.Music = !saved || DataIO.ReadDataInt ("Music") == 1;
		Options.SoundEffect = !saved || DataIO.ReadDataInt ("SoundEffect") == 1;
		Options.IceLevel = DataIO.ReadDataInt ("IceLevel") == 1;
		Options.Endless = DataIO.ReadDataInt ("Endless") == 1;
		Options.Wind = DataIO.ReadDataInt ("Wind") == 1;
		PlayMusic ();

		// Each part's pose before the first match, where every round starts.
		foreach (GameObject player in new GameObject[] { Objects.Instance.PlayerRedBlue, Objects.Instance.PlayerBlackBlue }) {
			foreach (Transform part in player.GetComponentsInChildren<Transform> (true)) {
				startPositions [part] = part.position;
				startRotations [part] = part.rotation;
			}
		}
	}

	void FixedUpdate()
	{
		// While a round is live, the wind pushes both bodies sideways at each physics step.
		if (readyGame && Options.Wind) {
			rig.GetComponent<LeftPlayer> ().BodyRb.velocity += new Vector2 (WindPush, 0);
			rig.GetComponent<RightPlayer> ().BodyRb.velocity += new Vector2 (WindPush, 0);
		}
	}

	public void WriteOptions()
	{
		DataIO.AddInt ("Saved", 1);
		DataIO.AddInt ("Music", Options.Music ? 1 : 0);
		DataIO.AddInt ("SoundEffect", Options.SoundEffect ? 1 : 0);
		DataIO.AddInt ("IceLevel", Options.IceLevel ? 1 : 0);
		DataIO.AddInt ("Endless", Options.Endless ? 1 : 0);
		DataIO.AddInt ("Wind", Options.Wind ? 1 : 0);
		DataIO.DataSave ();
		PlayMusic ();
	}

	// Objects.Audios: 0 the music, 1 the UI click, 2 the left jump, 3 the right jump.
	void PlayMusic()
	{
		if (!Options.Music) {
			Objects.Instance.Audios [0].Stop ();
		} else if (!Objects.Instance.Audios [0].isPlaying) {
			Objects.Instance.Audios [0].Play ();
		}
	}

	void PlaySound(int index)
	{
		if (Options.SoundEffect) {
			Objects.Instance.Audios [index].Play ();
		}
	}

	public void PlayUI()
	{
		PlaySound (1);
	}

	public void PlayJumpLeft()
	{
		PlaySound (2);
	}

	public void PlayJumpRight()
	{
		PlaySound (3);
	}

	/// <summary>
	/// The bot plays black on the left, the player blue on the right.
	/// </summary>
	public void StartOnePlayer()
	{
		twoPlayer = false;
		rig = Objects.Instance.PlayerBlackBlue;
		Show (true, rig, Objects.Instance.Black, Objects.Instance.BlackScores, Objects.Instance.Blue, Objects.Instance.BlueScores, Objects.Instance.RightButton);
		BotController.Instance.StartBot ();
		StartMatch ();
	}

	public void StartTwoPlayer()
	{
		twoPlayer = true;
		rig = Objects.Instance.PlayerRedBlue;
		Show (true, rig, Objects.Instance.Red, Objects.Instance.RedScores, Objects.Instance.Blue, Objects.Instance.BlueScores, Objects.Instance.LeftButton, Objects.Instance.RightButton);
		StartMatch ();
	}

	void StartMatch()
	{
		// One map at random, from the ice maps when ice levels are on.
		GameObject[] maps = Options.IceLevel ? Objects.Instance.IceMaps : Objects.Instance.Maps;
		Show (false, Objects.Instance.Maps);
		Show (false, Objects.Instance.IceMaps);
		maps [Random.Range (0, maps.Length)].SetActive (true);
		CameraFollow.Instance.ChangeColor (Options.IceLevel ? CameraColor.BLUE : CameraColor.YELLOW);
		Objects.Instance.Wind.SetActive (Options.Wind);
		StartCoroutine (Round (0));
	}

	/// <summary>
	/// After the pause, the rig back in its start pose, then Ready, Wrestle and the round is live.
	/// </summary>
	IEnumerator Round(float pause)
	{
		if (pause > 0) {
			yield return new WaitForSeconds (pause);
		}
		foreach (Transform part in rig.GetComponentsInChildren<Transform> (true)) {
			part.position = startPositions [part];
			part.rotation = startRotations [part];
		}
		foreach (Rigidbody2D body in rig.GetComponentsInChildren<Rigidbody2D> (true)) {
			body.velocity = new Vector2 (0, 0);
		}
		Objects.Instance.Ready.SetActive (true);
		yield return new WaitForSeconds (1f);
		Objects.Instance.Ready.SetActive (false);
		Objects.Instance.Wrestle.SetActive (true);
		yield return new WaitForSeconds (1f);
		Objects.Instance.Wrestle.SetActive (false);
		readyGame = true;
		readyButton = true;
	}

	public void LeftPress()
	{
		if (readyButton) {
			rig.GetComponent<LeftPlayer> ().Press = true;
		}
	}

	public void LeftRelease()
	{
		if (readyButton) {
			rig.GetComponent<LeftPlayer> ().Press = false;
		}
	}

	public void RightPress()
	{
		if (readyButton) {
			rig.GetComponent<RightPlayer> ().Press = true;
		}
	}

	public void RightRelease()
	{
		if (readyButton) {
			rig.GetComponent<RightPlayer> ().Press = false;
		}
	}

	/// <summary>
	/// Red scores in two players, black against the bot.
	/// </summary>
	public void LeftScores()
	{
		if (twoPlayer) {
			leftPoints = Score (leftPoints, RedStars (), Objects.Instance.RedScore, Objects.Instance.RedWins, Objects.Instance.RedWinsText);
		} else {
			leftPoints = Score (leftPoints, BlackStars (), Objects.Instance.BlackScore, Objects.Instance.BlackWins, Objects.Instance.BlackWinsText);
		}
	}

	public void RightScores()
	{
		rightPoints = Score (rightPoints, BlueStars (), Objects.Instance.BlueScore, Objects.Instance.BlueWins, Objects.Instance.BlueWinsText);
	}

	GameObject[] RedStars()
	{
		return new GameObject[] { Objects.Instance.LeftStarOne, Objects.Instance.LeftStarTwo, Objects.Instance.LeftStarThree, Objects.Instance.LeftStarFour, Objects.Instance.LeftStarFive };
	}

	GameObject[] BlackStars()
	{
		return new GameObject[] { Objects.Instance.BlackStarOne, Objects.Instance.BlackStarTwo, Objects.Instance.BlackStarThree, Objects.Instance.BlackStarFour, Objects.Instance.BlackStarFive };
	}

	GameObject[] BlueStars()
	{
		return new GameObject[] { Objects.Instance.RightStarOne, Objects.Instance.RightStarTwo, Objects.Instance.RightStarThree, Objects.Instance.RightStarFour, Objects.Instance.RightStarFive };
	}

	/// <summary>
	/// Ends a live round with a point; the fifth wins unless Endless is on, else the next round
	/// follows. Returns the new count.
	/// </summary>
	int Score(int points, GameObject[] stars, GameObject count, GameObject wins, GameObject winsText)
	{
		if (!readyGame) {
			return points;
		}
		EndRound ();
		points++;
		// With Endless on, the stars stop at five and the count goes on.
		if (points <= stars.Length) {
			stars [points - 1].SetActive (true);
		}
		count.GetComponent<Text> ().text = points.ToString ();
		if (points >= WinningPoints && !Options.Endless) {
			Show (true, wins, winsText, Objects.Instance.Rematch);
			BotController.Instance.StopBot ();
		} else {
			StartCoroutine (Round (1f));
		}
		return points;
	}

	void EndRound()
	{
		readyGame = false;
		readyButton = false;
		rig.GetComponent<LeftPlayer> ().Press = false;
		rig.GetComponent<RightPlayer> ().Press = false;
	}

	public void ReMatch()
	{
		StopGame ();
		if (twoPlayer) {
			StartTwoPlayer ();
		} else {
			StartOnePlayer ();
		}
	}

	/// <summary>
	/// Stops the bot and the rounds, and hides all that the match showed.
	/// </summary>
	public void StopGame()
	{
		BotController.Instance.StopBot ();
		StopAllCoroutines ();
		EndRound ();
		leftPoints = 0;
		rightPoints = 0;
		Show (false, RedStars ());
		Show (false, BlackStars ());
		Show (false, BlueStars ());
		Show (false, Objects.Instance.Maps);
		Show (false, Objects.Instance.IceMaps);
		Show (false, Objects.Instance.PlayerRedBlue, Objects.Instance.PlayerBlackBlue, Objects.Instance.Wind, Objects.Instance.Rematch, Objects.Instance.Ready, Objects.Instance.Wrestle,
			Objects.Instance.Red, Objects.Instance.RedScores, Objects.Instance.Blue, Objects.Instance.BlueScores, Objects.Instance.Black, Objects.Instance.BlackScores,
			Objects.Instance.RedWins, Objects.Instance.RedWinsText, Objects.Instance.BlueWins, Objects.Instance.BlueWinsText, Objects.Instance.BlackWins, Objects.Instance.BlackWinsText,
			Objects.Instance.LeftButton, Objects.Instance.RightButton);
		foreach (GameObject count in new GameObject[] { Objects.Instance.RedScore, Objects.Instance.BlackScore, Objects.Instance.BlueScore }) {
			count.GetComponent<Text> ().text = "0";
		}
	}

	void Show(bool active, params GameObject[] objects)
	{
		foreach (GameObject shown in objects) {
			shown.SetActive (active);
		}
	}

	public void ShowIntertitialAd()
	{
		AdsController.InsterstitialGoster ();
	}
}
