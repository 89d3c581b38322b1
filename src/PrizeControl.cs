/*
 * Result screen: shows the current level number and fills star images with starDolu one every half
 * second. The number of stars is the _StarTemp value Finish saved for that level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PrizeControl : MonoBehaviour
{
	public UnityEngine.UI.Image[] stars;

	public Sprite starDolu;

	private int starSize = 1;

	private int starTime_1 = 10;

	private int starTime_2 = 13;

	private int starTime_3 = 26;

	private void Start()
	{
		GameObject.Find("Level_Text").GetComponent<Text>().text = Finish.currentLevel.ToString();
		// A missing key reads as 0, so no star is filled.
		this.starSize = PlayerPrefs.GetInt("Lvl_" + Finish.currentLevel + "_StarTemp");
		base.StartCoroutine(this.changeSpriteToDolu());
	}

	private System.Collections.IEnumerator changeSpriteToDolu()
	{
		for (int i = 0; i < this.starSize; i++)
		{
			yield return new WaitForSeconds(0.5f);
			this.stars[i].sprite = this.starDolu;
		}
		yield break;
	}

	private void Update()
	{
	}
}
