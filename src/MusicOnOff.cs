/*
 * Music button that pauses or resumes the AdManager's music, using the shown sprite as its state.
 * onClick resumes when musicOff is shown and pauses otherwise. Start shows musicOff if the music
 * is already paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicOnOff : MonoBehaviour
{
	public Sprite musicOn;

	public Sprite musicOff;

	private void Start()
	{
		if (AdManager.musicPaused)
		{
			GetComponent<Image>().sprite = this.musicOff;
		}
	}

	public void onClick()
	{
		if (GetComponent<Image>().sprite == this.musicOff)
		{
			AdManager.Instance.unPauseMusic();
			GetComponent<Image>().sprite = this.musicOn;
		}
		else
		{
			AdManager.Instance.pauseMusic();
			GetComponent<Image>().sprite = this.musicOff;
		}
	}
}
