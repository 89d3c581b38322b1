/*
 * Holds the sound setting in the static playSounds, which lasts across scene loads, and keeps the
 * two sound buttons' images in step with it. Start shows BtnSoundOn or BtnSoundOff according to
 * the flag. StopSounds and PlaySounds set the flag, hide the clicked button's own image and show
 * the other button. StartOrStopMusic toggles the music through AdManager.Instance, going by
 * musicStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMusic : MonoBehaviour
{
	public static bool playSounds = true;

	private void Start()
	{
		if (MainMusic.playSounds)
		{
			GameObject.Find("BtnSoundOn").GetComponent<Image>().enabled = true;
			GameObject.Find("BtnSoundOff").GetComponent<Image>().enabled = false;
		}
		else
		{
			GameObject.Find("BtnSoundOn").GetComponent<Image>().enabled = false;
			GameObject.Find("BtnSoundOff").GetComponent<Image>().enabled = true;
		}
	}

	public void StartOrStopMusic()
	{
		if (!AdManager.musicStart)
		{
			AdManager.Instance.playMusic();
		}
		else
		{
			AdManager.Instance.stopMusic();
		}
	}

	public void StopSounds()
	{
		MainMusic.playSounds = false;
		base.gameObject.GetComponent<Image>().enabled = false;
		GameObject.Find("BtnSoundOff").GetComponent<Image>().enabled = true;
	}

	public void PlaySounds()
	{
		MainMusic.playSounds = true;
		base.gameObject.GetComponent<Image>().enabled = false;
		GameObject.Find("BtnSoundOn").GetComponent<Image>().enabled = true;
	}
}
