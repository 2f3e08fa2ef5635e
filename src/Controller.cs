using UnityEngine;

public class Controller : SingletonComponent<Controller>
{
	public bool ADS;
	public bool readyButton, readyGame;

	public void WriteOptions()
	{
	}

	public void PlayUI()
	{
	}

	public void PlayJumpLeft()
	{
	}

	public void PlayJumpRight()
	{
	}

	public void StartOnePlayer()
	{
	}

	public void StartTwoPlayer()
	{
	}

	public void LeftPress()
	{
	}

	public void LeftRelease()
	{
	}

	public void RightPress()
	{
	}

	public void RightRelease()
	{
	}

	public void LeftScores()
	{
	}

	public void RightScores()
	{
	}

	public void ReMatch()
	{
	}

	public void StopGame()
	{
	}

	public void ShowIntertitialAd()
	{
	}
}
