using UnityEngine;
using UnityEngine.UI;

public class Fading : MonoBehaviour
{
	// How long a whole fade takes, in seconds.
	public float fadeTime = 0.8f;

	private int fadeDir;

	private void Update()
	{
		// The overlay is the Image on this object; its alpha moves towards the direction set last.
		Image overlay = base.GetComponent<Image>();
		Color color = overlay.color;
		color.a = Mathf.Clamp01(color.a + this.fadeDir * Time.deltaTime / this.fadeTime);
		overlay.color = color;
	}

	/// <summary>
	/// 1 fades towards dark, -1 towards clear. Returns how long the fade takes.
	/// </summary>
	public float BeginFade(int direction)
	{
		this.fadeDir = direction;
		return this.fadeTime;
	}
}
