/*
 * Button handlers that load scenes, plus statics for the furthest released level and the last
 * played level. Start reads released progress from PlayerPrefs. A missing key reads as 0, so it
 * stores 1 instead and a first run opens Lvl_1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuCtrl : MonoBehaviour
{
	public static int releasedLevelStatic;

	public static int lastPlayedSceneStatic;

	public void StartGameButton()
	{
		SceneManager.LoadScene("Lvl_" + MenuCtrl.releasedLevelStatic);
	}

	public void LoadNextScene()
	{
		// Clears the next level's last-run stars before loading it; its saved best stays.
		PlayerPrefs.SetInt("Lvl_" + (Finish.currentLevel + 1) + "_StarTemp", 0);
		SceneManager.LoadScene("Lvl_" + (Finish.currentLevel + 1));
	}

	public void Retry()
	{
		SceneManager.LoadScene("Lvl_" + MenuCtrl.lastPlayedSceneStatic);
	}

	public void LoadFinishScene()
	{
		SceneManager.LoadScene("Finish");
	}

	/// <summary>
	/// Counts as a death: it raises ShowVideo.diedCount, and more than five deaths bring an ad.
	/// </summary>
	public void refresh(string sceneName)
	{
		ShowVideo.diedCount++;
		SceneManager.LoadScene(sceneName);
	}

	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}

	public void Quit()
	{
		Application.Quit();
	}

	public void Start()
	{
		MenuCtrl.releasedLevelStatic = PlayerPrefs.GetInt("AppleWorm_Level");
		if (MenuCtrl.releasedLevelStatic == 0)
		{
			MenuCtrl.releasedLevelStatic = 1;
			PlayerPrefs.SetInt("AppleWorm_Level", MenuCtrl.releasedLevelStatic);
		}
	}
}
