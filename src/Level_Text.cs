/*
 * At Start, writes Finish.currentLevel into the Text on the object named Level_Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Text : MonoBehaviour
{
	private void Start()
	{
		GameObject.Find("Level_Text").GetComponent<Text>().text = Finish.currentLevel.ToString();
	}
}
