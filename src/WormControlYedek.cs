/*
 * Moves a worm of head, middle and tail one cell per W, A, S or D press, and picks body and tail
 * sprites so that corners and the tail's facing match the path. Each key handler probes the cell
 * ahead and refuses walls, the body and reversals. It may push a "TasEngel" stone sideways, then
 * sets sprites, shifts each part into the place of the one ahead and steps the head last. EatApple
 * clones the middle into an extra segment, and from then on the appleEat flag makes every move
 * carry it along.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WormControlYedek : MonoBehaviour
{
    /// <summary>
    /// Set true by D and false by A; only YonDebug reads it.
    /// </summary>
    bool faceRight = true;

    Rigidbody2D wormRb;
    GameObject wormMiddle;
    GameObject wormBack;
    public GameObject wormMiddleAdd;
    public GameObject wormMiddleNew;

    /// <summary>
    /// Cooldown latch: a handled key in Update sets it and Wait clears it 0.25 s later, so at most
    /// one move starts per window.
    /// </summary>
    bool pressed = false;

    /// <summary>
    /// Set by EatApple and not cleared in this class. While true, moves also shift wormMiddleNew
    /// and refresh getLastMiddleSprite.
    /// </summary>
    bool appleEat = false;

    /// <summary>
    /// Direction of the last completed move, starting as right. Handlers read it before they
    /// overwrite it, both to pick corner sprites and to block reversals.
    /// </summary>
    Vector2 lastMovedDirection;
    Vector2 lastMiddleNewMovedDirection;
    /// <summary>
    /// Once an apple is eaten, this holds the middle's sprite right after the latest move. The next
    /// move hands it to wormMiddleNew, which in the same move takes the middle's old position.
    /// </summary>
    Sprite getLastMiddleSprite;
    /// <summary>
    /// The middle's sprite as it was before the latest key press. EatApple gives it to the new
    /// segment and uses it to choose where to place it.
    /// </summary>
    Sprite SpriteForNewMiddle;

    AudioSource surtunmeSes;
    AudioSource glugSes;
    AudioSource eatSes;


    public Sprite govde_yukari;
    public Sprite govde_asagi;
    public Sprite govde_sola;
    public Sprite govde_saga;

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
        // Components 0, 1 and 2 feed surtunmeSes, glugSes and eatSes, so the object needs at least
        // three AudioSource components in that order.
        surtunmeSes = GetComponents<AudioSource>()[0];
        glugSes = GetComponents<AudioSource>()[1];
        eatSes = GetComponents<AudioSource>()[2];

        lastMovedDirection = Vector2.right;
        wormRb = GetComponent<Rigidbody2D>();
        // Middle and tail are found by tag. Only one object is returned per tag, so each tag
        // should sit on a single active object.
        wormMiddle = GameObject.FindGameObjectWithTag("WormMiddle");
        wormBack = GameObject.FindGameObjectWithTag("WormBack");
    }

    /// <summary>
    /// Logs faceRight, then a label for lastMovedDirection; a direction outside the four unit
    /// vectors logs nothing more.
    /// </summary>
    public void YonDebug()
    {
        Debug.Log("Face - " + faceRight);
        if (lastMovedDirection == Vector2.right)
        {
            Debug.Log("Sag");
        }
        else if (lastMovedDirection == Vector2.left)
        {
            Debug.Log("Sol");
        }
        else if (lastMovedDirection == Vector2.up)
        {
            Debug.Log("Yukari");
        }
        else if (lastMovedDirection == Vector2.down)
        {
            Debug.Log("Asagi");
        }
    }

    /// <summary>
    /// Grows the worm by one segment. A copy of the middle, hinged to it, is placed one step behind
    /// it, the tail is moved one step further back, and the apple object is destroyed.
    /// </summary>
    public void EatApple()
    {
        appleEat = true;
        eatSes.Play();
        // Passing the parent puts the copy under the same parent as the middle. Its hinge is then
        // pointed at the middle's Rigidbody2D, so the new piece trails the middle.
        wormMiddleNew = Instantiate(wormMiddle, wormMiddle.transform.parent);
        wormMiddleNew.GetComponent<HingeJoint2D>().connectedBody = wormMiddle.GetComponent<Rigidbody2D>();
        // The new piece takes the middle's sprite from before the last move, since it stands where
        // the middle was one step earlier. That sprite also selects the branch below.
        wormMiddleNew.GetComponent<Image>().sprite = SpriteForNewMiddle;

        #region Yukarı
        // Each branch offsets the new piece from the middle by one segment, moves the tail one
        // step and usually resets its sprite. If SpriteForNewMiddle matches none of the twelve
        // body sprites, for instance null before the first key press, nothing is moved.
        if (wormMiddleNew.GetComponent<Image>().sprite == govde_yukari)
        {
            Debug.Log("govde_yukari");
            // Example: with the middle at y 3 and a head collider height of 1, the new piece lands
            // at y 2, and the tail drops by its own localScale.y.
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x, wormMiddle.transform.position.y - GetComponent<BoxCollider2D>().bounds.size.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x, wormBack.transform.position.y - (wormBack.transform.localScale.y));
            wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_WA)
        {
            Debug.Log(" govde_WA");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x + wormMiddleNew.GetComponent<BoxCollider2D>().bounds.size.x, wormMiddle.transform.position.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x, wormBack.transform.position.y - (wormBack.transform.localScale.y));
            wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_WD)
        {
            Debug.Log("govde_WD");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x - wormMiddleNew.GetComponent<BoxCollider2D>().bounds.size.x, wormMiddle.transform.position.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x, wormBack.transform.position.y - (wormBack.transform.localScale.y));
            wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
        }
        #endregion

        #region Aşağı
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_asagi)
        {
            Debug.Log("govde_asagi");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x, wormMiddle.transform.position.y + GetComponent<BoxCollider2D>().bounds.size.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x, wormBack.transform.position.y + (wormBack.transform.localScale.y));
            wormBack.GetComponent<Image>().sprite = kuyruk_asagi;
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_SA)
        {
            Debug.Log("govde_SA");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x + wormMiddleNew.GetComponent<BoxCollider2D>().bounds.size.x, wormMiddle.transform.position.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x, wormBack.transform.position.y + (wormBack.transform.localScale.y));
            wormBack.GetComponent<Image>().sprite = kuyruk_asagi;
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_SD)
        {
            Debug.Log("govde_SD");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x, wormMiddle.transform.position.y + wormMiddleNew.transform.localScale.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x - wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
            wormBack.GetComponent<Image>().sprite = kuyruk_saga;
        }
        #endregion

        #region Sağ
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_saga)
        {
            Debug.Log("govde_saga");
            // This branch and the govde_DS branch leave the tail sprite as it was.
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x - wormMiddleNew.GetComponent<BoxCollider2D>().bounds.size.x, wormMiddle.transform.position.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x - wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_DS)
        {
            Debug.Log("govde_DS");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x - wormMiddle.GetComponent<BoxCollider2D>().bounds.size.x, wormMiddle.transform.position.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x - wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_DW)
        {
            Debug.Log("govde_DW");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x, wormMiddle.transform.position.y - GetComponent<BoxCollider2D>().bounds.size.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x - wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
            wormBack.GetComponent<Image>().sprite = kuyruk_saga;
        }
        #endregion

        #region Sol
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_sola)
        {
            Debug.Log("govde_sola");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x + wormMiddleNew.GetComponent<BoxCollider2D>().bounds.size.x, wormMiddle.transform.position.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x + wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
            wormBack.GetComponent<Image>().sprite = kuyruk_sola;
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_AS)
        {
            Debug.Log("govde_AS");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x, wormMiddle.transform.position.y + wormMiddleNew.transform.localScale.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x + wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
            wormBack.GetComponent<Image>().sprite = kuyruk_sola;
        }
        else if (wormMiddleNew.GetComponent<Image>().sprite == govde_AW)
        {
            Debug.Log("govde_AW");
            wormMiddleNew.transform.position = new Vector3(wormMiddle.transform.position.x, wormMiddle.transform.position.y - wormMiddleNew.transform.localScale.y);
            wormBack.transform.position = new Vector3(wormBack.transform.position.x + wormBack.GetComponent<BoxCollider2D>().bounds.size.x, wormBack.transform.position.y);
            wormBack.GetComponent<Image>().sprite = kuyruk_sola;
        }
        #endregion
        // Records the middle's present sprite so the next move can hand it to the new piece.
        getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
        // The tail is rehinged to the new piece, so the chain now runs middle, new piece, tail.
        wormBack.GetComponent<HingeJoint2D>().connectedBody = wormMiddleNew.GetComponent<Rigidbody2D>();

        // The apple is located by the object name "Apple", so one object of that name is removed
        // per call.
        Destroy(GameObject.Find("Apple"));
    }

    /// <summary>
    /// The key checks run in the order W, D, A, S. The first one that passes sets pressed, which
    /// fails the others, so one move starts per frame and W wins a tie.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.W) && pressed == false)
        {
            // Saved before the handler changes the middle's sprite, so it holds the pre-move
            // sprite even when the move is refused.
            SpriteForNewMiddle = wormMiddle.GetComponent<Image>().sprite;
            pressed = true;
            WKeyPressed();
            // The cooldown starts even when the handler returns early on a blocked move.
            StartCoroutine(Wait());
            // Read after the handler, so it stores the sprite the middle received in this move.
            if (appleEat == true)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }
        if (Input.GetKeyDown(KeyCode.D) && pressed == false)
        {
            SpriteForNewMiddle = wormMiddle.GetComponent<Image>().sprite;
            faceRight = true;
            pressed = true;
            DKeyPressed();
            StartCoroutine(Wait());
            if (appleEat == true)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }
        if (Input.GetKeyDown(KeyCode.A) && pressed == false)
        {
            SpriteForNewMiddle = wormMiddle.GetComponent<Image>().sprite;
            faceRight = false;
            pressed = true;
            AKeyPressed();
            StartCoroutine(Wait());
            if (appleEat == true)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }

        if (Input.GetKeyDown(KeyCode.S) && pressed == false)
        {
            SpriteForNewMiddle = wormMiddle.GetComponent<Image>().sprite;
            pressed = true;
            SKeyPressed();
            StartCoroutine(Wait());

            if (appleEat == true)
            {
                getLastMiddleSprite = wormMiddle.GetComponent<Image>().sprite;
            }
        }

    }

    /// <summary>
    /// Clears pressed after 0.25 s of scaled time, which sets the fastest possible key repeat.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.25f);
        pressed = false;
        StopCoroutine(Wait());
    }

    /// <summary>
    /// Moves each trailing part into the place of the part ahead of it. It starts from the tail so
    /// that no position is overwritten before it is read. It must run before the head steps,
    /// because the middle takes the head's current position.
    /// </summary>
    void moveWormParts()
    {
        if (appleEat == true)
        {
            // With the extra piece the chain is tail to new piece, new piece to middle, then
            // middle to head.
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
    /// Moves the head up one cell. Order matters: the sprites are chosen from the previous
    /// direction, kuyrukKontrol still sees that old direction, and only then is the direction
    /// updated, the parts shifted and the head stepped.
    /// </summary>
    void WKeyPressed()
    {
        // A zero-length ray from one unit above the head, so only a collider at that point is
        // reported.
        RaycastHit2D hit2D = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 1), Vector2.up, 0);
        // A hit with a tag outside the blocking list lets the move through. Upward, a "TasEngel"
        // stone is in that list, so it blocks instead of being pushed.
        if (hit2D.collider != null || lastMovedDirection == Vector2.down)
        {
            // An empty probe after a down move is a reversal, and it blocks like the body.
            if (hit2D.collider == null || hit2D.transform.tag == "Engel" || hit2D.transform.tag == "TasEngel" || hit2D.transform.tag == "WormBack" ||
                hit2D.transform.tag == "WormMiddle")
            {
                return;
            }
        }

        if (appleEat == true)
        {
            // The extra piece gets the sprite the middle had after the previous move, which
            // matches the spot it is about to take.
            wormMiddleNew.GetComponent<Image>().sprite = getLastMiddleSprite;
        }
        // The previous direction combined with up selects a corner or straight sprite. A previous
        // down move only reaches here past a hit with some other tag, and then the middle keeps
        // its sprite.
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

        // When the tail, the middle and any extra piece all show the upward sprites, the tail's
        // bing sound plays.
        if (wormBack.GetComponent<Image>().sprite == kuyruk_yukari && wormMiddle.GetComponent<Image>().sprite == govde_yukari)
        {
            if (wormMiddleNew == null || (wormMiddleNew != null && wormMiddleNew.GetComponent<Image>().sprite == govde_yukari))
            {
                wormBack.GetComponent<WormBack>().bing.Play();
            }

        }

        kuyrukKontrol();

        // Updated only after kuyrukKontrol, which may still need the previous direction.
        lastMovedDirection = Vector2.up;
        // The head's z rotation follows the direction: 0 for right, 90 for up, -90 for down, -180
        // for left.
        transform.rotation = Quaternion.Euler(0, 0, 90);
        moveWormParts();
        playSound();
        // The head steps by its own collider height, after the parts have taken its old place.
        transform.position = transform.position + new Vector3(0, GetComponent<BoxCollider2D>().bounds.size.y, 0);

    }

    /// <summary>
    /// Both move sounds play on every completed move.
    /// </summary>
    void playSound()
    {
        surtunmeSes.Play();
        glugSes.Play();
    }

    /// <summary>
    /// Moves the head right in the same order as WKeyPressed. A "TasEngel" stone in the way is
    /// pushed right when its Engel reports sagBos; otherwise the move is refused.
    /// </summary>
    void DKeyPressed()
    {

        // Probes the point one unit to the right of the head.
        RaycastHit2D hit2D = Physics2D.Raycast(new Vector2(transform.position.x + 1, transform.position.y), Vector2.right, 0);
        if (hit2D.collider != null || lastMovedDirection == Vector2.left)
        {
            if (hit2D.collider == null || hit2D.transform.tag == "WormBack" || hit2D.transform.tag == "WormMiddle" ||
                hit2D.transform.tag == "Engel")
            {
                return;
            }
        }

        if (hit2D.collider != null && hit2D.transform.tag == "TasEngel")
        {
            // The push reads the stone's own Engel, as the A-key push does.
            if (hit2D.transform.gameObject.GetComponent<Engel>() != null)
            {

                if (hit2D.transform.gameObject.GetComponent<Engel>().sagBos == true)
                {
                    // The stone moves by 10/9 of its collider width: a width of 0.9 gives 0.9 / 9
                    // * 10 = 1.0.
                    hit2D.transform.gameObject.transform.position = new Vector3(hit2D.transform.gameObject.transform.position.x + (hit2D.transform.gameObject.GetComponent<BoxCollider2D>().bounds.size.x / 9f * 10), hit2D.transform.gameObject.transform.position.y);
                    hit2D.transform.gameObject.GetComponent<Engel>().surtunmeSes.Play();
                }
                else
                {
                    // Refused push: the worm stays put and no sprite changes.
                    return;
                }
                
            }
        }

        if (appleEat == true)
        {
            wormMiddleNew.GetComponent<Image>().sprite = getLastMiddleSprite;
        }
        // A previous up or down move picks a corner sprite, and a previous right move keeps the
        // sprite straight. A previous left move only gets here past a hit with some other tag and
        // leaves the sprite alone.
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
        transform.rotation = Quaternion.Euler(0, 0, 0);
        moveWormParts();
        playSound();
        transform.position = transform.position + new Vector3(GetComponent<BoxCollider2D>().bounds.size.x, 0, 0);
    }

    /// <summary>
    /// Left-hand counterpart of DKeyPressed. The stone is pushed left only if its Engel reports
    /// solBos.
    /// </summary>
    void AKeyPressed()
    {
        RaycastHit2D hit2D = Physics2D.Raycast(new Vector2(transform.position.x - 1, transform.position.y), Vector2.left, 0);
        if (hit2D.collider != null || lastMovedDirection == Vector2.right)
        {
            if (hit2D.collider == null || hit2D.transform.tag == "WormBack" || hit2D.transform.tag == "WormMiddle" ||
                hit2D.transform.tag == "Engel")
            {
                return;
            }
        }

        if (hit2D.collider != null && hit2D.transform.tag == "TasEngel")
        {
            if (hit2D.transform.gameObject.GetComponent<Engel>().solBos == true)
            {
                // The same 10/9 of the collider width, subtracted: with a width of 0.9 the stone
                // moves from x 5 to x 4.
                hit2D.transform.gameObject.transform.position = new Vector3(hit2D.transform.gameObject.transform.position.x - (hit2D.transform.gameObject.GetComponent<BoxCollider2D>().bounds.size.x / 9f * 10), hit2D.transform.gameObject.transform.position.y);
                hit2D.transform.gameObject.GetComponent<Engel>().surtunmeSes.Play();
            }
            else
            {
                return;
            }
        }

        if (appleEat == true)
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
        transform.rotation = Quaternion.Euler(0, 0, -180);
        moveWormParts();
        playSound();
        transform.position = transform.position + new Vector3(-GetComponent<BoxCollider2D>().bounds.size.x, 0, 0);
    }

    /// <summary>
    /// Moves the head down. As with W, a "TasEngel" stone below blocks rather than being pushed.
    /// </summary>
    void SKeyPressed()
    {
        // Probes the point one unit below the head.
        RaycastHit2D hit2D = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 1), Vector2.down, 0);
        if (hit2D.collider != null || lastMovedDirection == Vector2.up)
        {
            if (hit2D.collider == null || hit2D.transform.tag == "WormBack" || hit2D.transform.tag == "WormMiddle" ||
                hit2D.transform.tag == "Engel" || hit2D.transform.tag == "TasEngel")
            {
                return;
            }
        }

        if (appleEat == true)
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
        transform.rotation = Quaternion.Euler(0, 0, -90);
        moveWormParts();
        playSound();
        // Steps down by the head's collider height.
        transform.position = transform.position + new Vector3(0, -GetComponent<BoxCollider2D>().bounds.size.y, 0);
    }


    /// <summary>
    /// Sets the tail sprite. With an extra piece, the tail follows that piece's sprite, sorted into
    /// four sets of three; by the time a handler calls this, the piece already holds its sprite for
    /// the coming move. Without one, the tail follows lastMovedDirection, which is still the
    /// previous move's direction.
    /// </summary>
    void kuyrukKontrol()
    {
        if (wormMiddleNew != null)
        {
            // For example, govde_WA on the piece gives kuyruk_yukari. A sprite outside all four
            // sets leaves the tail unchanged.
            if (wormMiddleNew.GetComponent<Image>().sprite == govde_yukari || wormMiddleNew.GetComponent<Image>().sprite == govde_WA ||
                    wormMiddleNew.GetComponent<Image>().sprite == govde_WD)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
            }
            else if (wormMiddleNew.GetComponent<Image>().sprite == govde_asagi || wormMiddleNew.GetComponent<Image>().sprite == govde_SD ||
                    wormMiddleNew.GetComponent<Image>().sprite == govde_SA)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_asagi;
            }
            else if (wormMiddleNew.GetComponent<Image>().sprite == govde_sola || wormMiddleNew.GetComponent<Image>().sprite == govde_AS ||
                    wormMiddleNew.GetComponent<Image>().sprite == govde_AW)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_sola;
            }
            else if (wormMiddleNew.GetComponent<Image>().sprite == govde_saga || wormMiddleNew.GetComponent<Image>().sprite == govde_DS ||
                    wormMiddleNew.GetComponent<Image>().sprite == govde_DW)
            {
                wormBack.GetComponent<Image>().sprite = kuyruk_saga;
            }
        }

        else if (lastMovedDirection == Vector2.up)
        {
            // Without the extra piece, the tail takes the direction of the worm's previous step.
            wormBack.GetComponent<Image>().sprite = kuyruk_yukari;
        }
        else if (lastMovedDirection == Vector2.right)
        {
            wormBack.GetComponent<Image>().sprite = kuyruk_saga;
        }
        else if (lastMovedDirection == Vector2.left)
        {
            wormBack.GetComponent<Image>().sprite = kuyruk_sola;
        }
        else if (lastMovedDirection == Vector2.down)
        {
            wormBack.GetComponent<Image>().sprite = kuyruk_asagi;
        }
    }

}
