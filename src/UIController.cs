/*
 * Turns UI button events into panel switches, option changes and calls into Controller. It shows
 * one of the Main, Options and Game panels from Objects, flips the static Options flags and
 * redraws their icons. It forwards in-game presses to Controller and opens store and share pages.
 * Start calls SetUpUI to hide everything except the main panel, so the Objects references must be
 * set by then. Most handlers start with PlayTouch, which plays a sound when sound effects are on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIController : SingletonComponent<UIController>
{
	private const string AndroidBundle = "com.example.tapgame";
    /// <summary>
    /// Share links passed unchanged to Application.OpenURL by the Facebook and Twitter share
    /// handlers.
    /// </summary>
    private const string ShareFacebookPlayStore = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.tapgame";
    private const string ShareTwitterPlayStore = "https://twitter.com/intent/tweet?url=https://play.google.com/store/apps/details?id=com.example.tapgame&text=Let's Play Wrestle AMAZING&original_referer=https://play.google.com/store/apps/details?id=com.example.tapgame&hashtags=GooglePlay";
    private const string ShareFacebookOther = "";
    private const string ShareTwitterOther = "";

	/// <summary>
	/// Resets to the main menu: Main is the only active panel, and every option icon, star, player,
	/// score, win banner and back strip is hidden, so later code switches on only what it needs.
	/// </summary>
	void SetUpUI()
	{
		Objects.Instance.Main.SetActive (true);	Objects.Instance.Options.SetActive (false);	Objects.Instance.Game.SetActive (false);	
		Objects.Instance.MusicOK.SetActive (false); Objects.Instance.MusicCancel.SetActive (false);
		Objects.Instance.SoundEffectOK.SetActive (false); Objects.Instance.SoundEffectCancel.SetActive (false);
		Objects.Instance.IcelevelOK.SetActive (false); Objects.Instance.IcelevelCancel.SetActive (false);
		Objects.Instance.EndlessOK.SetActive (false); Objects.Instance.EndlessCancel.SetActive (false);
		Objects.Instance.WindOK.SetActive (false); Objects.Instance.WindCancel.SetActive (false);
		Objects.Instance.RightButton.SetActive (false); Objects.Instance.LeftButton.SetActive (false);
		Objects.Instance.RightStarOne.SetActive (false); Objects.Instance.RightStarTwo.SetActive (false);
		Objects.Instance.RightStarThree.SetActive (false); Objects.Instance.RightStarFour.SetActive (false);
		Objects.Instance.RightStarFive.SetActive (false); Objects.Instance.LeftStarOne.SetActive (false);
		Objects.Instance.LeftStarTwo.SetActive (false); Objects.Instance.LeftStarThree.SetActive (false);
		Objects.Instance.LeftStarFour.SetActive (false); Objects.Instance.LeftStarFive.SetActive (false);
		Objects.Instance.BlackStarOne.SetActive (false); Objects.Instance.BlackStarTwo.SetActive (false);
		Objects.Instance.BlackStarThree.SetActive (false); Objects.Instance.BlackStarFour.SetActive (false);
		Objects.Instance.BlackStarFive.SetActive (false);
		Objects.Instance.Tutorial.SetActive (false); Objects.Instance.Ready.SetActive (false); Objects.Instance.Wrestle.SetActive (false);
		Objects.Instance.Red.SetActive (false); Objects.Instance.RedScores.SetActive (false);
		Objects.Instance.Blue.SetActive (false); Objects.Instance.BlueScores.SetActive (false);
		Objects.Instance.Black.SetActive (false); Objects.Instance.BlackScores.SetActive (false);
		Objects.Instance.RedWins.SetActive (false); Objects.Instance.BlueWins.SetActive (false); Objects.Instance.BlackWins.SetActive (false);
		Objects.Instance.RedWinsText.SetActive (false); Objects.Instance.BlueWinsText.SetActive (false); Objects.Instance.BlackWinsText.SetActive (false);
		Objects.Instance.UpBack.SetActive (false); Objects.Instance.DownBack.SetActive (false);
	}

	/// <summary>
	/// Each option shows exactly one of its icons, OK when the flag is true and Cancel when it is
	/// false. After redrawing, Controller.WriteOptions receives the current flags, so each toggle
	/// handler updates the icons and passes the new state on.
	/// </summary>
	public void SetOptionsUI()
	{
		if (Options.Music) {
			Objects.Instance.MusicCancel.SetActive (false);
			Objects.Instance.MusicOK.SetActive (true);
		} else {
			Objects.Instance.MusicCancel.SetActive (true);
			Objects.Instance.MusicOK.SetActive (false);
		}
		if (Options.SoundEffect) {
			Objects.Instance.SoundEffectCancel.SetActive (false);
			Objects.Instance.SoundEffectOK.SetActive (true);
		} else {
			Objects.Instance.SoundEffectCancel.SetActive (true);
			Objects.Instance.SoundEffectOK.SetActive (false);
		}
		if (Options.IceLevel) {
			Objects.Instance.IcelevelCancel.SetActive (false);
			Objects.Instance.IcelevelOK.SetActive (true);
		} else {
			Objects.Instance.IcelevelCancel.SetActive (true);
			Objects.Instance.IcelevelOK.SetActive (false);
		}
		if (Options.Endless) {
			Objects.Instance.EndlessCancel.SetActive (false);
			Objects.Instance.EndlessOK.SetActive (true);
		} else {
			Objects.Instance.EndlessCancel.SetActive (true);
			Objects.Instance.EndlessOK.SetActive (false);
		}
		if (Options.Wind) {
			Objects.Instance.WindCancel.SetActive (false);
			Objects.Instance.WindOK.SetActive (true);
		} else {
			Objects.Instance.WindCancel.SetActive (true);
			Objects.Instance.WindOK.SetActive (false);
		}
		Controller.Instance.WriteOptions();
	}

	/// <summary>
	/// Hides all three panels and then activates the requested one. The check below reads Game
	/// after that switch, so the background and sun-star show for Main and Options. Example:
	/// Panel(Game) hides both, and Panel(Main) shows them again.
	/// </summary>
	public void Panel(GameObject panel)
	{
		Objects.Instance.Main.SetActive (false);	Objects.Instance.Options.SetActive (false);	
		Objects.Instance.Game.SetActive (false);	panel.SetActive (true);

		if (Objects.Instance.Game.activeInHierarchy) {
			Objects.Instance.MainBG.SetActive (false);
			Objects.Instance.MainSunStar.SetActive (false);
		} else {
			Objects.Instance.MainBG.SetActive (true);
			Objects.Instance.MainSunStar.SetActive (true);
		}	
	}

	/// <summary>
	/// Left and right play their jump sounds, and Player.Null, used by menu buttons, plays the UI
	/// click. Nothing plays while SoundEffect is off.
	/// </summary>
	void PlayTouch(Player player)
	{
		if (Options.SoundEffect) {
			if (player == Player.left) {
				Controller.Instance.PlayJumpLeft ();
			} else if (player == Player.right) {
				Controller.Instance.PlayJumpRight ();
			} else {
				Controller.Instance.PlayUI ();
			}
		}
	}

	public void Main_OnePlayer()
	{
		PlayTouch (Player.Null);
		// UpBack is turned on separately because SetUpUI hid it and Panel never changes it.
		Panel (Objects.Instance.Game);	Objects.Instance.UpBack.SetActive (true);
		Controller.Instance.StartOnePlayer ();	
	}

	public void Main_TwoPlayer()
	{
		PlayTouch (Player.Null);
		Panel (Objects.Instance.Game);	Objects.Instance.UpBack.SetActive (true);
		Controller.Instance.StartTwoPlayer ();
	}

	public void Main_Options()
	{
		PlayTouch (Player.Null);
		SetOptionsUI ();
		Panel (Objects.Instance.Options);
	}

	public void Main_MoreGames()
	{
		Application.OpenURL("market://search?q=pname:com.example.moregames"); 
	}

	public void Main_RateUs()
	{
		Application.OpenURL("market://search?q=pname:com.example.tapgame"); 
	}

	public void Main_Exit()//Exit the game.
	{
		Application.Quit();
	}

	public void Options_Music()
	{
		PlayTouch (Player.Null);
		// Inverts the flag, and SetOptionsUI then redraws it and passes it to Controller. The
		// other option handlers follow the same pattern.
		if (Options.Music) {
			Options.Music = false;
		} else {
			Options.Music = true;
		}
		SetOptionsUI ();
	}

	public void Options_SoundEffect()
	{
		PlayTouch (Player.Null);
		if (Options.SoundEffect) {
			Options.SoundEffect = false;
		} else {
			Options.SoundEffect = true;
		}
		SetOptionsUI ();
	}

	public void Options_Icelevels()
	{
		PlayTouch (Player.Null);
		if (Options.IceLevel) {
			Options.IceLevel = false;
		} else {
			Options.IceLevel = true;
		}
		SetOptionsUI ();
	}

	public void Options_Endless()
	{
		PlayTouch (Player.Null);
		if (Options.Endless) {
			Options.Endless = false;
		} else {
			Options.Endless = true;
		}
		SetOptionsUI ();
	}

	public void Options_Wind()
	{
		PlayTouch (Player.Null);
		if (Options.Wind) {
			Options.Wind = false;
		} else {
			Options.Wind = true;
		}
		SetOptionsUI ();
	}

	public void Options_Back()
	{
		PlayTouch (Player.Null);
		Panel (Objects.Instance.Main);
	}

	public void Game_RightButtonPress()
	{
		PlayTouch (Player.right);
		Controller.Instance.RightPress ();
	}

	public void Game_RightButtonRelease()
	{
		// Only the press plays a sound; the release just tells Controller the button was let go.
		Controller.Instance.RightRelease ();
	}

	public void Game_LeftButtonPress()
	{
		PlayTouch (Player.left);
		Controller.Instance.LeftPress ();
	}

	public void Game_LeftButtonRelease()
	{
		Controller.Instance.LeftRelease ();
	}

	public void Game_BackButton()
	{
		PlayTouch (Player.Null);
		// Leaving a match: request an interstitial ad, stop the game, then return to the main
		// menu.
		Controller.Instance.ShowIntertitialAd ();
		Controller.Instance.StopGame ();
		Panel (Objects.Instance.Main);
	}

	public void Game_Rematch()
	{
		PlayTouch (Player.Null);
		Controller.Instance.ReMatch ();
	}

	public void Main_FacebookShare()
	{
		Application.OpenURL (ShareFacebookPlayStore);
	}

	public void Main_TwitterShare()
	{
		Application.OpenURL (ShareTwitterPlayStore);
	}

	public void Main_GeneralShareUS()
	{
		string emailSubject = "eg. subject";
		string emailBody = "eg. body text";

		// Builds an Android ACTION_SEND intent with a plain-text subject and body through the Java
		// bridge. It wraps the intent in a system chooser titled Share Via and starts it from
		// Unity's current activity. These Java classes exist only on Android.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call< AndroidJavaObject >("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call< AndroidJavaObject >("setType", "text/plain");
		intentObject.Call< AndroidJavaObject >("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), emailSubject);
		intentObject.Call< AndroidJavaObject >("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), emailBody);

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call("startActivity", jChooser);
	}
	
	public void RateUS_Never()
	{
		PlayTouch (Player.Null);
		// The answer is buffered in DataIO under the key rate and reaches PlayerPrefs only at the
		// DataSave call below. The three rate handlers differ only in the stored string and in
		// whether the store page opens.
		DataIO.AddStr ("rate", "never");
		Panel (Objects.Instance.Main);
		DataIO.DataSave ();
	}

	public void RateUS_Later()
	{
		PlayTouch (Player.Null);
		DataIO.AddStr ("rate", "later");
		Panel (Objects.Instance.Main);
		DataIO.DataSave ();
	}

	public void RateUS_Yes()
	{
		PlayTouch (Player.Null);
		DataIO.AddStr ("rate", "yes");
		Application.OpenURL ("market://search?q=pname:com.example.tapgame");
		Panel (Objects.Instance.Main);
		DataIO.DataSave ();
	}

	public void StartRateUS()
	{
		
	}

	void Start()
	{
		SetUpUI ();
	}

	/// <summary>
	/// Yields once per frame while the main panel is inactive in the hierarchy, then yields one
	/// more frame and ends.
	/// </summary>
	IEnumerator OpenRateUsEnum()
	{
		while (!Objects.Instance.Main.activeInHierarchy) {
			yield return null;
		}
		yield return null;
	}
}

/// <summary>
/// Null is an ordinary member meaning neither side; PlayTouch treats it as a menu click.
/// </summary>
public enum Player
{
	left, right, Null
}
