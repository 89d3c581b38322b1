/*
 * At Start, reads the best star count saved for level and sets yildizDolu on that many Image
 * components found in this object and its children, in hierarchy order.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stars : MonoBehaviour
{
	public Sprite yildizDolu;

	public int level;

	private int starSize;

	private void Start()
	{
		this.starSize = PlayerPrefs.GetInt("Lvl_" + this.level + "_Star");
		for (int i = 0; i < this.starSize; i++)
		{
			base.GetComponentsInChildren<Image>()[i].sprite = this.yildizDolu;
		}
	}

	private void Update()
	{
	}
}
