/*
 * Opens the tweet intent in the browser with URL-escaped text made of a title line, the static
 * descriptionParam and the store link. A null descriptionParam adds an empty line.
 */
using UnityEngine;

public class Share : MonoBehaviour
{
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";

	private const string TWEET_LANGUAGE = "en";

	public static string descriptionParam;

	private string appStoreLink = "https://play.google.com/store/apps/details?id=com.zalvirel.appleworm";

	public void ShareToTW(string linkParameter)
	{
		string s = "!!Apple Worm!!";
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(s + "\n" + Share.descriptionParam + "\nYou can play it from:\n" + this.appStoreLink));
	}
}
