/*
 * Ends the run when a worm head, middle or back enters this trigger while WormMain's WormControl
 * is not yet dead. It records the current level for Retry, plays its sound after 0.05 seconds and
 * sets isDead so later hits do nothing.
 */
using UnityEngine;

public class Civi : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if ((collision.gameObject.tag == "WormHead" || collision.gameObject.tag == "WormMiddle" || collision.gameObject.tag == "WormBack") && !GameObject.Find("WormMain").GetComponent<WormControl>().isDead)
		{
			MenuCtrl.lastPlayedSceneStatic = Finish.currentLevel;
			GetComponent<AudioSource>().PlayDelayed(0.05f);
			GameObject.Find("WormMain").GetComponent<WormControl>().isDead = true;
		}
	}
}
