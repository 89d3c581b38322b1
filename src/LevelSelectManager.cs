/*
 * At Start, collects every Button among this object's children and sets each button's image to the
 * sprite Resources.Load returns for the given path. This replaces whatever the locked field held
 * from the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectManager : MonoBehaviour
{
	public string[] levelTags;

	public GameObject[] locks;

	public bool[] levelUnlocked;

	public string[] levelName;

	private bool isPressed;

	public Button[] lvlButtons;

	public Sprite locked;

	private void Start()
	{
		this.lvlButtons = base.GetComponentsInChildren<Button>();
		this.locked = Resources.Load<Sprite>("Assets/Sprites/Ui/Button");
		for (int i = 0; i < this.lvlButtons.Length; i++)
		{
			this.lvlButtons[i].image.sprite = this.locked;
		}
	}

	private void Update()
	{
	}
}
