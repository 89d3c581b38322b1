/*
 * Shows an interstitial when Start runs while showed is false, and again whenever diedCount passes
 * five, which then resets the count. Finish clears showed, and RestartGame and MenuCtrl.refresh
 * raise diedCount.
 */
using UnityEngine;

public class ShowVideo : MonoBehaviour
{
    private void Start()
    {
        if (!ShowVideo.showed && AdManager.Instance != null && AdManager.Instance.isActiveAndEnabled)
        {
            AdManager.Instance.ShowVideo();
            ShowVideo.showed = true;
        }
    }

    private void Update()
    {
        if (ShowVideo.diedCount > 5)
        {
            if (AdManager.Instance != null && AdManager.Instance.isActiveAndEnabled)
            {
                AdManager.Instance.ShowVideo();
            }
            ShowVideo.diedCount = 0;
        }
    }

    public static bool showed;

    public static int diedCount;
}
