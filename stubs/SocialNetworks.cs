// Stand-in for the phone's share sheet, which is not here: what would be shared is only printed.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("share: " + title + " " + url);
	}
}
