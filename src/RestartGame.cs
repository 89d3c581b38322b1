/*
 * Kill zone: when any worm part enters, it records level as both the current and the last played
 * level. After one second it counts a death and loads the Restart scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RestartGame : MonoBehaviour
{
	public int level;

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "WormHead" || collision.gameObject.tag == "WormMiddle" || collision.gameObject.tag == "WormBack")
		{
			Finish.currentLevel = this.level;
			MenuCtrl.lastPlayedSceneStatic = this.level;
			base.StartCoroutine(this.Wait());
		}
	}

	private System.Collections.IEnumerator Wait()
	{
		yield return new WaitForSeconds(1f);
		ShowVideo.diedCount++;
		SceneManager.LoadScene("Restart");
		yield break;
	}
}
