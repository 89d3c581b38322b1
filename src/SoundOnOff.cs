/*
 * Sound button whose sprite follows MainMusic.playSounds. Start shows soundOff when sounds are
 * off, and onClick flips the flag and the sprite together, reading the current sprite as the
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour
{
	public Sprite soundOn;

	public Sprite soundOff;

	private void Start()
	{
		if (!MainMusic.playSounds)
		{
			GetComponent<Image>().sprite = this.soundOff;
		}
	}

	public void onClick()
	{
		if (GetComponent<Image>().sprite == this.soundOff)
		{
			GetComponent<Image>().sprite = this.soundOn;
			MainMusic.playSounds = true;
		}
		else
		{
			GetComponent<Image>().sprite = this.soundOff;
			MainMusic.playSounds = false;
		}
	}
}
