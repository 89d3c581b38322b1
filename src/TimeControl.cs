/*
 * Level timer: a coroutine ticks once per second until stopped is set. Each tick raises
 * totalSecond and shows seconds and minutes as two-digit text on the Second and Minute objects.
 * Finish reads totalSecond after stopping it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeControl : MonoBehaviour
{
	private Text minute;

	private Text second;

	private int secondCount;

	private int minuteCount;

	public int totalSecond;

	public bool stopped = false;

	private void Start()
	{
		this.second = GameObject.Find("Second").GetComponent<Text>();
		this.minute = GameObject.Find("Minute").GetComponent<Text>();
		base.StartCoroutine(this.TimeAdd());
	}

	private IEnumerator TimeAdd()
	{
		while (!this.stopped)
		{
			// stopped is checked only before each wait, so one more tick can follow after it is
			// set.
			yield return new WaitForSeconds(1f);
			this.secondCount++;
			this.totalSecond++;
			// At 60 the seconds wrap to 00 and the minute count rises, while totalSecond keeps
			// counting.
			if (this.secondCount > 59)
			{
				this.minuteCount++;
				this.secondCount = 0;
			}
			this.second.text = this.secondCount.ToString("00");
			this.minute.text = this.minuteCount.ToString("00");
		}
		yield break;
	}

	private void OnDestroy()
	{
		base.StopAllCoroutines();
	}

	private void Update()
	{
	}
}
