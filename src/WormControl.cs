/*
 * Drives a grid-stepping worm made of UI Images: a head (this object), a middle segment, an
 * optional extra segment created by EatApple, and a tail. The pressedW/A/S/D entry points each
 * move one cell. A move probes the target cell with a zero-length raycast and stops on walls or
 * the worm's own body. It pushes a "TasEngel" block if that block's Engel flag allows, picks a
 * straight or corner sprite for the middle from the previous direction, and re-aims the tail. It
 * then shifts each segment into the place of the one ahead and advances the head by its collider
 * size. Update locks input while the head moves vertically or the level is finished, freezes
 * physics when finished, and on death reloads the "Restart" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WormControl : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with the object tagged "WormMiddle", so an inspector value is
    /// overwritten.
    /// </summary>
    public GameObject wormMiddle;
    public GameObject wormBack;
    public GameObject wormMiddleAdd;
    /// <summary>
    /// Stays null until EatApple runs; its presence switches moveWormParts, kuyrukKontrol and the
    /// finish freeze to four segments.
    /// </summary>
    public GameObject wormMiddleNew;
    private bool faceRight = true;
    /// <summary>
    /// Input lock checked by the pressed* methods; Update rewrites it every frame from the head's
    /// vertical velocity.
    /// </summary>
    bool pressed = false;
    /// <summary>
    /// Nothing here clears this, so after the first EatApple every move shifts three segments and
    /// copies sprites onto wormMiddleNew.
    /// </summary>
    bool appleEat = false;
    /// <summary>
    /// Read before each move to choose the middle's corner sprite and to detect a reversal, then
    /// overwritten with the new direction.
    /// </summary>
    public Vector2 lastMovedDirection;
    /// <summary>
    /// Set together with lastMovedDirection; kuyrukKontrol reads it before the update, so with no
    /// extra segment the tail faces the previous move.
    /// </summary>
    public Vector2 forKuyrukLastMovedDirection;

    Vector2 lastMiddleNewMovedDirection;
    /// <summary>
    /// The middle's sprite after the latest move; the next move copies it onto wormMiddleNew, so
    /// each shape passes one segment back per step.
    /// </summary>
    Sprite getLastMiddleSprite;
    /// <summary>
    /// The middle's sprite captured before a move; EatApple gives it to the newly spawned segment.
    /// </summary>
    Sprite SpriteForNewMiddle;
    /// <summary>
    /// Pre-move tail position and sprite saved by AppleHitRayControl so EatApple can put the tail
    /// back where it was.
    /// </summary>
    float wormBackTempX, wormBackTempY;
    Sprite wormBackTempSprite;
    float wormMiddleTempX, wormMiddleTempY;
    public bool isDead = false;
    public bool canEat = false;
    public bool finished;
    /// <summary>
    /// Taken by index from this object's AudioSource components, so their order on the object
    /// matters.
    /// </summary>
    AudioSource surtunmeSes;
    AudioSource glugSes;
    AudioSource eatSes;

    /// <summary>
    /// kafa is the default head, kafa_2 is shown with an apple left or right, kafa_3 with an apple
    /// above or below, kafa_1 after eating, and kafa_olu when dead.
    /// </summary>
    public Sprite kafa;
    public Sprite kafa_1;
    public Sprite kafa_2;
    public Sprite kafa_3;
    public Sprite kafa_olu;

    public Sprite govde_yukari;
    public Sprite govde_asagi;
    public Sprite govde_sola;
    public Sprite govde_saga;

    /// <summary>
    /// Corner sprites chosen by the move methods: the first letter is the previous direction and
    /// the second the new one (W up, A left, S down, D right). For example, moving up after moving
    /// right sets govde_DW.
    /// </summary>
    public Sprite govde_AS;
    public Sprite govde_SA;
    public Sprite govde_AW;
    public Sprite govde_WA;
    public Sprite govde_DS;
    public Sprite govde_SD;
    public Sprite govde_WD;
    public Sprite govde_DW;

    public Sprite kuyruk_asagi;
    public Sprite kuyruk_yukari;
    public Sprite kuyruk_saga;
    public Sprite kuyruk_sola;
    void Start()
    {
        // Needs at least three AudioSource components on this object, or indexing throws.
        surtunmeSes = GetComponents<AudioSource>()[0];
        glugSes = GetComponents<AudioSource>()[1];
        eatSes = GetComponents<AudioSource>()[2];
        lastMovedDirection = Vector2.right;
        forKuyrukLastMovedDirection = Vector2.right;
        // Tag lookups; each assumes exactly the one tagged object it needs exists when Start runs.
        wormMiddle = GameObject.FindGameObjectWithTag("WormMiddle");
        wormBack = GameObject.FindGameObjectWithTag("WormBack");
    }

    /// <summary>
    /// Logs faceRight and the last direction as a word; nothing else reads faceRight.
    /// </summary>
    public void YonDebug()
    {
        Debug.Log("Face - " + faceRight);
        if (lastMovedDirection == Vector2.right)
            Debug.Log("Sag");
        else if (lastMovedDirection == Vector2.left)
            Debug.Log("Sol");
        else if (lastMovedDirection == Vector2.up)
            Debug.Log("Yukari");
        else if (lastMovedDirection == Vector2.down)
            Debug.Log("Asagi");
    }

    /// <summary>
    /// Grows the worm by one segment using the snapshot taken by AppleHitRayControl, so it only
    /// gives sensible positions after a move into an apple cell.
    /// </summary>
    public void EatApple()
    {
        appleEat = true;
        if (MainMusic.playSounds)
        {
            eatSes.Play();
        }

        GetComponent<Image>().sprite = kafa_1;
        // The clone goes where the middle stood before the move and hangs from the middle by its
        // hinge. The tail returns to its own pre-move cell and is rehinged to the clone, so the
        // body gains a cell while the tail stays behind.
        wormMiddleNew = Instantiate(wormMiddle, wormMiddle.transform.parent);
        wormMiddleNew.transform.position = new Vector3(wormMiddleTempX, wormMiddleTempY, 0f);
        wormMiddleNew.GetComponent<HingeJoint2D>().connectedBody = wormMiddle.GetComponent<Rigidbody2D>();
        wormMiddleNew.GetComponent<Image>().sprite = SpriteForNewMiddle;

        wormBack.transform.position = new Vector3(wormBackTempX, wormBackTempY, 0f);
        wormBack.GetComponent<Image>().sprite = wormBackTempSprite;
        // Seeds the sprite that the next move copies onto the new segment.
        getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
        wormBack.GetComponent<HingeJoint2D>().connectedBody = wormMiddleNew.GetComponent<Rigidbody2D>();
        // Finds the apple by object name, not by tag.
        Destroy(GameObject.Find("Apple"));
    }
    /// <summary>
    /// Ignored while locked. The middle's sprite is captured before the move, and
    /// getLastMiddleSprite is refreshed afterwards whether or not the move went through.
    /// </summary>
    public void pressedW()
    {
        if (!pressed)
        {
            SpriteForNewMiddle = this.wormMiddle.GetComponent<Image>().sprite;
            WKeyPressed();
            if (appleEat)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }
    }
    /// <summary>
    /// Same flow as pressedW; faceRight is set even if the move is then blocked.
    /// </summary>
    public void pressedD()
    {
        if (!pressed)
        {
            SpriteForNewMiddle = this.wormMiddle.GetComponent<Image>().sprite;
            faceRight = true;
            DKeyPressed();
            if (appleEat)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }
    }
    public void pressedA()
    {
        if (!pressed)
        {
            SpriteForNewMiddle = this.wormMiddle.GetComponent<Image>().sprite;
            faceRight = false;
            AKeyPressed();
            if (appleEat)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }
    }
    public void pressedS()
    {
        if (!pressed)
        {
            SpriteForNewMiddle = this.wormMiddle.GetComponent<Image>().sprite;
            SKeyPressed();
            if (appleEat)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }
    }

    void Update()
    {
        controlApple();
        
        // Any vertical speed above 0.1 (falling or being lifted) locks input, as does finishing.
        if (this.GetComponent<Rigidbody2D>().velocity.y < -0.1 || this.GetComponent<Rigidbody2D>().velocity.y > 0.1 || finished)
            pressed = true;
        else
            pressed = false;
        if (finished)
        {
            // Turning off simulation on every segment stops gravity and the hinges from moving the
            // worm after it finishes.
            GetComponent<Rigidbody2D>().simulated = false;
            wormMiddle.GetComponent<Rigidbody2D>().simulated = false;
            wormBack.GetComponent<Rigidbody2D>().simulated = false;
            if(wormMiddleNew != null) 
            {
                wormMiddleNew.GetComponent<Rigidbody2D>().simulated = false;
            }
        }

        // Shows the dead head and schedules the scene reload; this runs on every frame while
        // isDead is true.
        if (isDead)
        {
            pressed = true;
            GetComponent<Image>().sprite = kafa_olu;
            StartCoroutine(restart());
        }

    }

    /// <summary>
    /// Reloads the "Restart" scene after three seconds.
    /// </summary>
    IEnumerator restart()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Restart");
    }
    /// <summary>
    /// Clears the input lock after a quarter second.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.25f);
        pressed = false;
        StopCoroutine(Wait());
    }

    /// <summary>
    /// Must run after the head's old position is known and before the head steps. The tail is
    /// written first because each part copies the pre-update position of the part ahead. Example:
    /// head (2,0), middle (1,0), tail (0,0) becomes tail (1,0), middle (2,0), and then the head
    /// moves to (3,0).
    /// </summary>
    void moveWormParts()
    {
        if (appleEat)
        {
            wormBack.transform.position = wormMiddleNew.transform.position;
            wormMiddleNew.transform.position = wormMiddle.transform.position;
            wormMiddle.transform.position = this.transform.position;
        }
        else
        {
            wormBack.transform.position = wormMiddle.transform.position;
            wormMiddle.transform.position = this.transform.position;
        }
    }
    /// <summary>
    /// Runs before moveWormParts, so the saved positions and tail sprite are the pre-move layout
    /// that EatApple restores.
    /// </summary>
    void AppleHitRayControl(RaycastHit2D hit)
    {
        if (hit.transform.tag == "Apple")
        {
            canEat = true;
            wormMiddleTempX = wormMiddle.transform.position.x;
            wormMiddleTempY = wormMiddle.transform.position.y;

            wormBackTempX = wormBack.transform.position.x;
            wormBackTempY = wormBack.transform.position.y;
            wormBackTempSprite = wormBack.GetComponent<Image>().sprite;
        }
    }
    void WKeyPressed()
    {
        RaycastHit2D hit;
        // A zero-length ray reports a collider only if one overlaps its start point, which is one
        // unit above the head's centre.
        hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 1), Vector2.up, 0f);

        // When the last move was down, this branch is entered even with no collider, and that
        // reversal is blocked too.
        if (hit.collider != null || lastMovedDirection == Vector2.down)
        {
            if (hit.collider == null) return;
            Debug.Log("geldi");
            AppleHitRayControl(hit);
            // Walls and the worm's own parts cancel the move; an apple is not listed, so the head
            // still moves into the apple cell.
            if (hit.transform.tag == "Engel" || hit.transform.tag == "WormBack" || hit.transform.tag == "WormMiddle")
            {
                return;
            }
        }
        // Pushes the stone block up by its height divided by 9 times 10. For example, a height of
        // 0.9 moves it 0.9 / 9 * 10 = 1.0. If its yukariBos flag is false, the move is cancelled.
        if (hit.collider != null && hit.transform.tag == "TasEngel")
        {
            if (hit.transform.gameObject.GetComponent<Engel>().yukariBos)
            {
                hit.transform.gameObject.transform.position = new Vector3(hit.transform.gameObject.transform.position.x, hit.transform.gameObject.transform.position.y + (hit.transform.gameObject.GetComponent<BoxCollider2D>().bounds.size.y) / 9 * 10);
            }
            else return;
        }
        if (appleEat)
        {
            wormMiddleNew.GetComponent<Image>().sprite = getLastMiddleSprite;
        }
        // There is no branch for a previous downward move, so in that case the middle keeps its
        // current sprite.
        if (lastMovedDirection == Vector2.right)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_DW;
        }
        else if (lastMovedDirection == Vector2.left)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_AW;
        }
        else if (lastMovedDirection == Vector2.up)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_yukari;
        }

        // Plays the tail's bing only when the tail, the middle and any extra segment all show
        // straight-up sprites. The tail sprite is still the one from before this move, because
        // kuyrukKontrol runs afterwards.
        if (wormBack.GetComponent<Image>().sprite == kuyruk_yukari && wormMiddle.GetComponent<Image>().sprite == govde_yukari)
        {
            if (wormMiddleNew == null || (wormMiddleNew != null && wormMiddleNew.GetComponent<Image>().sprite == govde_yukari))
            {
                if (MainMusic.playSounds)
                {
                    wormBack.GetComponent<WormBack>().bing.Play();
                }
            }
        }
        kuyrukKontrol();
        lastMovedDirection = Vector2.up;
        forKuyrukLastMovedDirection = Vector2.up;
        // Head rotations are 90 for up, 0 for right, -180 for left and -90 for down.
        transform.rotation = Quaternion.Euler(0f, 0f, 90f);
        moveWormParts();
        playSound();
        // The head steps by its own collider height in world units, not by the one-unit probe
        // offset.
        transform.position = transform.position + new Vector3(0f, GetComponent<BoxCollider2D>().bounds.size.y, 0f);
    }
    void playSound()
    {
        if (MainMusic.playSounds)
        {
            surtunmeSes.Play();
            glugSes.Play();
        }
    }

    public void TeleportWormHead(Vector3 git)
    {
        this.transform.position = git;
        GetComponent<Image>().enabled = true;
    }

    void DKeyPressed()
    {
        RaycastHit2D hit;
        // Probes the point one unit right of the head.
        hit = Physics2D.Raycast(new Vector2(transform.position.x + 1, transform.position.y), Vector2.right, 0f);
        if (hit.collider != null || lastMovedDirection == Vector2.left)
        {
            if (hit.collider == null) return;
            AppleHitRayControl(hit);
            if (hit.transform.tag == "WormBack" || hit.transform.tag == "WormMiddle" || hit.transform.tag == "Engel")
            {
                return;
            }
        }
        if (hit.collider != null && hit.transform.tag == "TasEngel")
        {
            Debug.Log(hit.transform.tag);
            if (hit.transform.gameObject.GetComponent<Engel>().sagBos)
            {
                // Pushes the block right by its width divided by 9 times 10, and plays the block's
                // own sound, which the upward push does not.
                hit.transform.gameObject.transform.position = new Vector3(hit.transform.gameObject.transform.position.x + (hit.transform.gameObject.GetComponent<BoxCollider2D>().bounds.size.x) / 9 * 10, hit.transform.gameObject.transform.position.y);
                hit.transform.gameObject.GetComponent<Engel>().surtunmeSes.Play();
            }
            else return;
        }
        if (appleEat)
        {
            wormMiddleNew.GetComponent<Image>().sprite = getLastMiddleSprite;
        }
        if (lastMovedDirection == Vector2.up)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_WD;
        }
        else if (lastMovedDirection == Vector2.down)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_SD;
        }
        else if (lastMovedDirection == Vector2.right)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_saga;
        }

        kuyrukKontrol();
        lastMovedDirection = Vector2.right;
        forKuyrukLastMovedDirection = Vector2.right;
        transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        moveWormParts();
        playSound();
        transform.position = transform.position + new Vector3(GetComponent<BoxCollider2D>().bounds.size.x, 0f, 0f);
    }

    void AKeyPressed()
    {
        RaycastHit2D hit;
        // Probes the point one unit left of the head.
        hit = Physics2D.Raycast(new Vector2(transform.position.x - 1, transform.position.y), Vector2.left, 0f);
        if (hit.collider != null || lastMovedDirection == Vector2.right)
        {
            if (hit.collider == null) return;
            AppleHitRayControl(hit);
            if (hit.transform.tag == "WormBack" || hit.transform.tag == "WormMiddle" || hit.transform.tag == "Engel")
            {
                return;
            }
        }
        if (hit.collider != null && hit.transform.tag == "TasEngel")
        {
            if (hit.transform.gameObject.GetComponent<Engel>().solBos)
            {
                // Mirrors the rightward push, gated by solBos.
                hit.transform.gameObject.transform.position = new Vector3(hit.transform.gameObject.transform.position.x - (hit.transform.gameObject.GetComponent<BoxCollider2D>().bounds.size.x) / 9 * 10, hit.transform.gameObject.transform.position.y);
                hit.transform.gameObject.GetComponent<Engel>().surtunmeSes.Play();
            }
            else return;
        }
        if (appleEat)
        {
            wormMiddleNew.GetComponent<Image>().sprite = getLastMiddleSprite;
        }
        if (lastMovedDirection == Vector2.up)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_WA;
        }
        else if (lastMovedDirection == Vector2.down)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_SA;
        }
        else if (lastMovedDirection == Vector2.left)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_sola;
        }

        kuyrukKontrol();
        lastMovedDirection = Vector2.left;
        forKuyrukLastMovedDirection = Vector2.left;
        transform.rotation = Quaternion.Euler(0f, 0f, -180f);
        moveWormParts();
        playSound();
        transform.position = transform.position + new Vector3(-GetComponent<BoxCollider2D>().bounds.size.x, 0f, 0f);
    }
    void SKeyPressed()
    {
        RaycastHit2D hit;
        // Probes the point one unit below the head.
        hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 1), Vector2.down, 0f);
        if (hit.collider != null || lastMovedDirection == Vector2.up)
        {
            if (hit.collider == null) return;
            Debug.Log(hit.collider.tag);
            AppleHitRayControl(hit);
            // "TasEngel" is in the blocking list here, so stone blocks can never be pushed
            // downward.
            if (hit.transform.tag == "WormBack" || hit.transform.tag == "WormMiddle" || hit.transform.tag == "Engel" || hit.transform.tag == "TasEngel")
            {
                return;
            }
        }
        if (appleEat)
        {
            wormMiddleNew.GetComponent<Image>().sprite = getLastMiddleSprite;
        }
        if (lastMovedDirection == Vector2.right)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_DS;
        }
        else if (lastMovedDirection == Vector2.left)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_AS;
        }
        else if (lastMovedDirection == Vector2.down)
        {
            wormMiddle.GetComponent<Image>().sprite = govde_asagi;
        }

        kuyrukKontrol();
        lastMovedDirection = Vector2.down;
        forKuyrukLastMovedDirection = Vector2.down;
        transform.rotation = Quaternion.Euler(0f, 0f, -90f);
        moveWormParts();
        playSound();
        transform.position = transform.position + new Vector3(0f, -GetComponent<BoxCollider2D>().bounds.size.y, 0f);
    }

    /// <summary>
    /// With an extra segment, the tail follows the direction that segment was entered from, which
    /// is the first letter of its corner sprite. For example, govde_WD maps to kuyruk_yukari. If
    /// its sprite matches none of the listed ones, the tail is left unchanged. Without an extra
    /// segment, the tail uses the previous move direction.
    /// </summary>
    void kuyrukKontrol()
    {
        if (wormMiddleNew != null)
        {
            if (wormMiddleNew.GetComponent<Image>().sprite == govde_yukari || wormMiddleNew.GetComponent<Image>().sprite == govde_WA || wormMiddleNew.GetComponent<Image>().sprite == govde_WD)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
            }
            else if (wormMiddleNew.GetComponent<Image>().sprite == govde_asagi || wormMiddleNew.GetComponent<Image>().sprite == govde_SD || wormMiddleNew.GetComponent<Image>().sprite == govde_SA)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_asagi;
            }
            else if (wormMiddleNew.GetComponent<Image>().sprite == govde_sola || wormMiddleNew.GetComponent<Image>().sprite == govde_AS || wormMiddleNew.GetComponent<Image>().sprite == govde_AW)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_sola;
            }
            else if (wormMiddleNew.GetComponent<Image>().sprite == govde_saga || wormMiddleNew.GetComponent<Image>().sprite == govde_DS || wormMiddleNew.GetComponent<Image>().sprite == govde_DW)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_saga;
            }
        }
        else
        {
            if (forKuyrukLastMovedDirection == Vector2.up)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
            }
            else if (forKuyrukLastMovedDirection == Vector2.right)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_saga;
            }
            else if (forKuyrukLastMovedDirection == Vector2.left)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_sola;
            }
            else if (forKuyrukLastMovedDirection == Vector2.down)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_asagi;
            }
        }

    }

    /// <summary>
    /// Runs each frame while an object named "Apple" exists. It resets the head to kafa and then
    /// tests the four neighbouring points. The horizontal checks come last, so they win over the
    /// vertical ones. With no apple present, the head keeps whatever sprite it last had, such as
    /// kafa_1 after eating.
    /// </summary>
    void controlApple()
    {
        if (GameObject.Find("Apple") != null)
        {
            this.GetComponent<Image>().sprite = kafa;
            RaycastHit2D hit;
            hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y -1), Vector2.down, 0f);
            if (hit.collider != null && hit.transform.tag == "Apple")
            {
                // Update calls this before its isDead check, so on a dead frame kafa_olu overrides
                // the sprite chosen here.
                this.GetComponent<Image>().sprite = kafa_3;
            }
            RaycastHit2D hit2;
            hit2 = Physics2D.Raycast(new Vector2(transform.position.x - 1, transform.position.y), Vector2.left, 0f);
            if (hit2.collider != null && hit2.transform.tag == "Apple")
            {
                this.GetComponent<Image>().sprite = kafa_2;
            }
            RaycastHit2D hit3;
            hit3 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 1), Vector2.up, 0f);
            if (hit3.collider != null && hit3.transform.tag == "Apple")
            {
                this.GetComponent<Image>().sprite = kafa_3;
            }
            RaycastHit2D hit4;
            hit4 = Physics2D.Raycast(new Vector2(transform.position.x + 1, transform.position.y), Vector2.right, 0f);
            if (hit4.collider != null && hit4.transform.tag == "Apple")
            {
                this.GetComponent<Image>().sprite = kafa_2;
            }
           

        }
    }
}
