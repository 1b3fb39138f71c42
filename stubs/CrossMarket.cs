// Stand-in for the cross-promotion plug-in (not the plug-in itself): it shows nothing and only
// writes what was asked through Debug.Log.
using UnityEngine;

public class CrossMarket
{
	static CrossMarket instance = new CrossMarket();
	public static CrossMarket Instance
	{
		get
		{
			return instance;
		}
	}

	public static void Hide()
	{
		Debug.Log("CrossMarket.Hide");
	}

	public void ShowAd()
	{
		Debug.Log("CrossMarket.ShowAd");
	}
}
