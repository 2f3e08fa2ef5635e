using UnityEngine;

public class ApiCall : SingletonComponent<ApiCall>
{
	public string Url = "YOUR_AD_API_URL";

	public void GetAdApi()
	{
	}
}
