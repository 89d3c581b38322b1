/*
 * Drives a level that waits for a tap. Start counts the Rigidbodies under Balls, raises the saved
 * Mirror_Level to releasedLevel and increments AdManager.howManyDied. Each mouse press starts a
 * fade and loads nextLevel when it ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
	public int releasedLevel;

	public string nextLevel;

	private int size;

	private int catchedBall;

	private Rigidbody[] rb;

	private void Start()
	{
		this.size = GameObject.Find("Balls").GetComponentsInChildren<Rigidbody>().Length;
		if (PlayerPrefs.GetInt("Mirror_Level") < this.releasedLevel)
		{
			PlayerPrefs.SetInt("Mirror_Level", this.releasedLevel);
		}
		MenuCtrl.lastPlayedSceneStatic = this.releasedLevel;
		AdManager.howManyDied++;
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			base.StartCoroutine(this.ChangeLevel());
		}
	}

	private IEnumerator ChangeLevel()
	{
		// The value BeginFade returns is used as the wait in seconds before the scene switch.
		float fadeTime = GameObject.Find("_GM").GetComponent<Fading>().BeginFade(1);
		yield return new WaitForSeconds(fadeTime);
		SceneManager.LoadScene(this.nextLevel);
		// LoadScene only takes effect on a later frame, so these lines still run.
		if (MenuCtrl.releasedLevelStatic <= this.releasedLevel)
		{
			MenuCtrl.releasedLevelStatic = this.releasedLevel;
			PlayerPrefs.SetInt("Mirror_Level", MenuCtrl.releasedLevelStatic);
		}
		yield break;
	}
}
