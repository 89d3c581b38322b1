/*
 * GiveStar opens appStoreLink with Application.OpenURL, whatever linkParameter holds.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";

	private const string TWEET_LANGUAGE = "en";

	public static string descriptionParam;

	private string appStoreLink = "https://play.google.com/store/apps/details?id=com.zalvirel.appleworm";

	public void GiveStar(string linkParameter)
	{
		Application.OpenURL(this.appStoreLink);
	}
}
