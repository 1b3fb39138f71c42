// Stand-in for the ad plug-in (not the plug-in itself): it shows no ad and only writes what was
// asked through Debug.Log.
using UnityEngine;

public class AdsAPI
{
	static AdsAPI instance = new AdsAPI();
	public static AdsAPI Instance
	{
		get
		{
			return instance;
		}
	}

	public void GameOverAD()
	{
		Debug.Log("AdsAPI.GameOverAD");
	}

	public void PauseMenuAD()
	{
		Debug.Log("AdsAPI.PauseMenuAD");
	}

	public void MainMenuAD()
	{
		Debug.Log("AdsAPI.MainMenuAD");
	}
}
