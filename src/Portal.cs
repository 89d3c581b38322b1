/*
 * When the worm head collides with this object, rebuilds the worm at the level's PortalEnd. It
 * hides the head's Image and places wormMiddle 20 units left of PortalStart, with wormBack one
 * collider width further left. It then teleports the head above PortalEnd and turns it to face up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Portal : MonoBehaviour
{
	private void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log(collision.gameObject.tag);
		if (collision.gameObject.tag == "WormHead")
		{
			collision.gameObject.GetComponent<Image>().enabled = false;
			Transform portalStart = GameObject.FindWithTag("PortalStart").transform;
			GameObject wormMiddle = collision.gameObject.GetComponent<WormControl>().wormMiddle;
			GameObject wormBack = collision.gameObject.GetComponent<WormControl>().wormBack;
			collision.gameObject.GetComponent<WormControl>().lastMovedDirection = Vector2.up;
			collision.gameObject.GetComponent<WormControl>().forKuyrukLastMovedDirection = Vector2.right;
			wormMiddle.transform.localPosition = new Vector3(portalStart.localPosition.x - 20f, portalStart.localPosition.y);
			wormBack.transform.localPosition = new Vector3(wormMiddle.transform.localPosition.x - wormBack.GetComponent<BoxCollider2D>().size.x, wormMiddle.transform.localPosition.y);
			// The target is PortalEnd's position raised by half its y scale. For example, y 4 with
			// scale 2 gives 5.
			collision.gameObject.GetComponent<WormControl>().TeleportWormHead(new Vector3(GameObject.FindWithTag("PortalEnd").transform.position.x, GameObject.FindWithTag("PortalEnd").transform.position.y + GameObject.FindWithTag("PortalEnd").transform.localScale.y / 2f));
			collision.gameObject.GetComponent<WormControl>().lastMovedDirection = Vector2.up;
			collision.gameObject.GetComponent<WormControl>().transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		}
	}
}
