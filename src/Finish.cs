/*
 * Handles reaching a level's exit. When the worm head enters the trigger, it stops the timer,
 * turns the time taken into stars and saves progress to PlayerPrefs. After 0.8 seconds it loads
 * the completion scene or the Finish scene. Start publishes curLevel and nextLvl as statics for
 * other scenes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finish : MonoBehaviour
{
	public int starTime_1;

	public int starTime_2;

	public int starTime_3;

	private int totalSecond;

	public int nextLvl;

	public int curLevel;

	public static int nextLevel;

	public static int currentLevel;

	private int starSize = 1;

	private void Start()
	{
		Finish.currentLevel = this.curLevel;
		Finish.nextLevel = this.nextLvl;
	}

	private System.Collections.IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.8f);
		// Clearing showed lets ShowVideo in the next scene show an ad again.
		ShowVideo.showed = false;
		if (this.nextLvl == 26)
		{
			SceneManager.LoadScene("Finish");
		}
		else
		{
			SceneManager.LoadScene("Lvl_Complete");
		}
		yield break;
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "WormHead")
		{
			GameObject.Find("WormMain").GetComponent<WormControl>().finished = true;
			GameObject.Find("Timer").GetComponent<TimeControl>().stopped = true;
			this.totalSecond = GameObject.Find("Timer").GetComponent<TimeControl>().totalSecond;
			Debug.Log(this.totalSecond);
			// Stars start at 1 and rise with speed. With starTime_2 20 and starTime_3 40, a
			// 15-second run gives 3, 30 gives 2 and 50 keeps 1.
			if (totalSecond <= this.starTime_2)
			{
				this.starSize = 3;
			}
			else if (totalSecond > this.starTime_2 && totalSecond <= this.starTime_3)
			{
				this.starSize = 2;
			}
			// The saved best only rises. Every run is written to the _StarTemp key, which the result
			// screen shows.
			if (PlayerPrefs.GetInt("Lvl_" + Finish.currentLevel + "_Star") < this.starSize)
			{
				PlayerPrefs.SetInt("Lvl_" + Finish.currentLevel + "_Star", this.starSize);
			}
			PlayerPrefs.SetInt("Lvl_" + Finish.currentLevel + "_StarTemp", this.starSize);
			// Unlocks nextLvl only when this level is the furthest reached, so replaying an older
			// level never lowers progress.
			if (MenuCtrl.releasedLevelStatic <= this.curLevel)
			{
				MenuCtrl.releasedLevelStatic = this.nextLvl;
				PlayerPrefs.SetInt("AppleWorm_Level", MenuCtrl.releasedLevelStatic);
			}
			PlayerPrefs.Save();
			base.GetComponent<AudioSource>().Play();
			base.StartCoroutine(this.Wait());
		}
	}
}
