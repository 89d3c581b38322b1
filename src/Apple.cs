/*
 * When this object's trigger meets an object tagged Apple, it calls EatApple on the WormControl of
 * the object named WormMain.
 */
using UnityEngine;

public class Apple : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
	}

	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Apple")
		{
			GameObject.Find("WormMain").GetComponent<WormControl>().EatApple();
		}
	}
}
