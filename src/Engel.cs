/*
 * Tracks whether the cells left of, right of and above this block are free, and plays a drop sound
 * once the block has fallen. Each key-pressed method casts a ray from a point one unit off the
 * block in its direction. It sets solBos, sagBos or yukariBos to false on a blocking tag and true
 * otherwise, so it must be called before its flag is read.
 */
using UnityEngine;

public class Engel : MonoBehaviour
{
	public bool solBos;

	public bool sagBos;

	public bool yukariBos;

	public AudioSource surtunmeSes;

	private AudioSource dropSes;

	private float firstY;

	private bool dropOk;

	private void Start()
	{
		// Needs at least two AudioSources on the object: index 0 becomes surtunmeSes and index 1
		// the drop sound.
		this.surtunmeSes = base.GetComponents<AudioSource>()[0];
		this.dropSes = base.GetComponents<AudioSource>()[1];
		this.firstY = base.transform.localPosition.y;
	}

	public void WkeyPressed()
	{
		RaycastHit2D raycastHit2D = Physics2D.Raycast(new Vector2(base.transform.position.x, base.transform.position.y + 1f), Vector2.up, 0f);
		// Only the upward check also treats Apple as blocking.
		if (raycastHit2D.collider != null && raycastHit2D.transform.tag == "Engel")
		{
			this.yukariBos = false;
		}
		else if (raycastHit2D.collider != null && (raycastHit2D.transform.tag == "TasEngel" || raycastHit2D.transform.tag == "Apple"))
		{
			this.yukariBos = false;
		}
		else
		{
			this.yukariBos = true;
		}
	}

	public void DkeyPressed()
	{
		RaycastHit2D raycastHit2D = Physics2D.Raycast(new Vector2(base.transform.position.x + 1f, base.transform.position.y), Vector2.right, 0f);
		if (raycastHit2D.collider != null && raycastHit2D.transform.tag == "Engel")
		{
			this.sagBos = false;
		}
		else if (raycastHit2D.collider != null && raycastHit2D.transform.tag == "TasEngel")
		{
			this.sagBos = false;
		}
		else
		{
			this.sagBos = true;
		}
	}

	public void AkeyPressed()
	{
		RaycastHit2D raycastHit2D = Physics2D.Raycast(new Vector2(base.transform.position.x - 1f, base.transform.position.y), Vector2.left, 0f);
		if (raycastHit2D.collider != null && raycastHit2D.transform.tag == "Engel")
		{
			this.solBos = false;
		}
		else if (raycastHit2D.collider != null && raycastHit2D.transform.tag == "TasEngel")
		{
			this.solBos = false;
		}
		else
		{
			this.solBos = true;
		}
	}

	private void Update()
	{
		// A drop counts once the block sits more than its x scale below its start height. For
		// example, firstY 3 with scale 1 triggers below local y 2. dropOk limits the sound to one
		// play.
		if (this.firstY > base.transform.localPosition.y + base.transform.localScale.x && !this.dropOk)
		{
			this.dropSes.Play();
			this.dropOk = true;
		}
	}
}
