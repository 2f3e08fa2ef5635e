using UnityEngine;
using System.Collections;

/// <summary>
/// Asks the ad API which interstitial network order AdsController uses.
/// </summary>
public class ApiCall : SingletonComponent<ApiCall>
{
	public string Url = "YOUR_AD_API_URL";

	public void GetAdApi()
	{
		StartCoroutine (GetAdApiEnum ());
	}

	IEnumerator GetAdApiEnum()
	{
		WWW www = new WWW (Url);
		yield return www;

		// Only a whole number sets the order; an error or any other answer keeps it.
		int type;
		if (string.IsNullOrEmpty (www.error) && int.TryParse (www.text.Trim (), out type)) {
			AdsController.Type = type;
		}
	}
}
