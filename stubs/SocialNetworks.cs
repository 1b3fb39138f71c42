// Stand-in for the share plug-in (not the plug-in itself): it shares nothing and only writes what
// was asked through Debug.Log.
using UnityEngine;

public class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("SocialNetworks.ShareURL(" + title + ", " + url + ")");
	}
}
