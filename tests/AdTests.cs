using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void BackButtonShowsAnInterstitialUnlessADSIsSet ()
	{
		AdsController.Type = 0;
		Play.Start ();
		Play.Click ("Main_TwoPlayer");
		string shown = Play.Output (() => {
			Play.Click ("Game_BackButton");
			Host.Run (0.02f);
		});
		Assert.Contains ("Ad: AdMob interstitial", shown);
		Assert.True (Objects.Instance.Main.activeSelf);
		Assert.False (Objects.Instance.Game.activeSelf || Objects.Instance.PlayerRedBlue.activeSelf || Objects.Instance.Red.activeSelf);

		Controller.Instance.ADS = true;
		Play.Click ("Main_TwoPlayer");
		shown = Play.Output (() => {
			Play.Click ("Game_BackButton");
			Host.Run (0.02f);
		});
		Assert.DoesNotContain ("Ad:", shown);
	}
}
