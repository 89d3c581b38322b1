/*
 * Only logs the tag of each object that starts touching this collider, with a "test" prefix, and
 * the tag of each that stops.
 */
using UnityEngine;

public class GroundControl : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log("test" + collision.gameObject.tag);
	}

	private void OnCollisionExit2D(Collision2D collision)
	{
		Debug.Log(collision.gameObject.tag);
	}
}
