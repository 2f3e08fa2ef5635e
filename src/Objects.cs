/*
 * Holds scene object references, mostly assigned in the inspector, so other scripts reach them
 * through Objects.Instance instead of searching the hierarchy. UIController reads these references
 * to show and hide panels, option icons, stars, scores and banners. Audios is the one field the
 * script fills itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Objects : SingletonComponent<Objects>
{
	public GameObject PlayerRedBlue, PlayerBlackBlue, LeftGirlRed, LeftGirlBlack, LeftBoyRed, LeftBoyBlack, RightGirlBlue, RightBoyBlue;

	public GameObject Main, VersionName, MainBG, MainSunStar;

	public GameObject Options; //Options

	public GameObject Game; public GameObject MusicOK, MusicCancel; public GameObject SoundEffectOK, SoundEffectCancel; public GameObject IcelevelOK, IcelevelCancel; 
	public GameObject EndlessOK, EndlessCancel; public GameObject WindOK, WindCancel; public GameObject[] RightPassiveStars, LeftPassiveStars;

	public GameObject RightStarOne, RightStarTwo, RightStarThree, RightStarFour, RightStarFive, LeftStarOne, LeftStarTwo, LeftStarThree, LeftStarFour, LeftStarFive,
	BlackStarOne, BlackStarTwo, BlackStarThree, BlackStarFour, BlackStarFive, RightButton, LeftButton, Tutorial, Ready, Wrestle;

	public GameObject Red, RedScores, Blue, BlueScores, Black, BlackScores, RedWins, RedWinsText, BlueWins, BlueWinsText, BlackWins, BlackWinsText;

	public GameObject UpBack, DownBack, HeadStar, Rematch, Wind, BlueScore, RedScore, BlackScore;

	public GameObject[] BlueStarEffects, RedStarEffects, BlackStarEffects;

	public GameObject BlueStarEffect, RedStarEffect, BlackStarEffect;

	public GameObject[] Maps;
	public GameObject[] IceMaps;

	public AudioSource[] Audios;

	void Start()
	{
		// Replaces Audios with every AudioSource on the GameObject named Sounds, so that object
		// must exist and be active when Start runs, or Find returns null and this call throws.
		Audios = GameObject.Find ("Sounds").GetComponents<AudioSource> ();
	}
}
