/*
 * At Start, asks the AdManager for a bottom banner, but only if one exists and is active.
 */
using UnityEngine;

public class ShowBanner : MonoBehaviour
{
	private void Start()
	{
		if (AdManager.Instance != null && AdManager.Instance.isActiveAndEnabled)
		{
			AdManager.Instance.ShowBanner();
		}
	}
}
