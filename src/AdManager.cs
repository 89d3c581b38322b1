/*
 * Keeps one persistent object that owns the music's AudioSource and the ad calls. The first Start
 * while onlyOne is true starts the music, sets itself as Instance, survives scene loads,
 * initialises Admob with the two unit IDs and preloads an interstitial. Later copies skip all of
 * this. Other scripts reach music and ads through Instance, and the static flags keep music state
 * across scenes.
 */
using admob;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager Instance { get; set; }

    private void Start()
    {
        if (AdManager.onlyOne)
        {
            this.playMusic();
            Instance = this;
            DontDestroyOnLoad(gameObject);
            Admob.Instance().initAdmob(this.bannerID, this.videoID);
            Admob.Instance().loadInterstitial();
            AdManager.onlyOne = false;
        }
    }

    public void stopMusic()
    {
        GetComponent<AudioSource>().Stop();
        AdManager.musicStart = false;
    }

    public void pauseMusic()
    {
        GetComponent<AudioSource>().Pause();
        AdManager.musicPaused = true;
    }

    public void unPauseMusic()
    {
        GetComponent<AudioSource>().UnPause();
        AdManager.musicPaused = false;
    }

    public void playMusic()
    {
        GetComponent<AudioSource>().Play();
        AdManager.musicStart = true;
    }

    public void ShowBanner()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.BOTTOM_CENTER, 5, "defaultBanner");
    }

    public void ShowVideo()
    {
        // When nothing is ready it asks for one reload. If the ad is still not ready at the second
        // check, nothing is shown on this call.
        if (!Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().loadInterstitial();
        }
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }

    public static int howManyDied = 0;

    public static bool musicStart = false;

    public static bool musicPaused = false;

    public string bannerID = "YOUR_BANNER_AD_UNIT_ID";

    public string videoID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    public static bool onlyOne = true;
}
