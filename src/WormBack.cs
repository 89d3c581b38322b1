/*
 * Stores the object's AudioSource as bing at Start; its collision and update handlers are empty.
 */
using UnityEngine;

public class WormBack : MonoBehaviour
{
	public AudioSource bing;

	private void Start()
	{
		this.bing = GetComponent<AudioSource>();
	}

	private void OnCollisionExit2D(Collision2D collision)
	{
	}

	private void Update()
	{
	}
}
