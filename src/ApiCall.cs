using UnityEngine;

public class ApiCall : SingletonComponent<ApiCall>
{
	public void GetAdApi()
	{
	}
}
