/*
 * A swipeable card for the like/nope level. Released beyond x = 3 it counts as liked, beyond -3 as
 * noped, otherwise it eases back to rest; buttonLiked and buttonNoped give the same judgment. A
 * match with mustLike sends increaseCounter to the Level object, a mismatch raises the loss event.
 * Tilt and overlay opacity follow x every frame.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class level6drag : MonoBehaviour
{
    public bool mustLike;
    public float maxRotation, returnTime;
    float timer;
    /// <summary>
    /// Degrees of tilt per unit of x, set so x = maxX gives maxRotation; e.g. maxRotation 20 over
    /// maxX 4 gives 5.
    /// </summary>
    float rotationMultiplier;
    float maxX = 4f;

    bool dragging;
    bool active = true;
    float distance;

    Transform cam;

    /// <summary>
    /// Position when the current easing began; the easing runs from here toward the rest point or
    /// the exit.
    /// </summary>
    Vector3 tempPosition;
    Vector3 tempDiff;

    bool liked;

    public GameObject nope, like;
    SpriteRenderer nopeRend, likeRend;
    GameObject level;

    public bool zoidberg, knifeLady, oldLady, cutie;

    public UnityEngine.UI.Image loseScreen, oldLadyLoseScreen, zoidbergLoseScreen, knifeLoseScreen;

    // Use this for initialization
    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Transform>();
        rotationMultiplier = maxRotation / maxX;
        timer = returnTime;
        nopeRend = nope.GetComponent<SpriteRenderer>();
        likeRend = like.GetComponent<SpriteRenderer>();
        level = GameObject.Find("Level");
    }

    void OnMouseDown()
    {
        // A decided card slides off and is not judged again.
        if (!active)
        {
            return;
        }
        distance = Vector3.Distance(transform.position, cam.position);
        Ray RayOrigin = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The grab point is taken on the camera ray at the card's distance; keeping its offset
        // from the pivot lets the card follow the cursor without jumping to center on it.
        tempDiff = RayOrigin.GetPoint(distance) - transform.position;
        dragging = true;
        timer = returnTime;
    }

    void OnMouseUp()
    {
        if (!active)
        {
            return;
        }
        dragging = false;
        checkPosition();
    }

    public void buttonLiked()
    {
        tempPosition = transform.position;
        // SmoothStep clamps to 1, so a start above 1 holds the card still first: with returnTime
        // 0.5 the timer starts at 1.5 and falls 2 per second, waits 0.25 s, then slides for 0.5 s.
        timer = 3f * returnTime;
        active = false;
        liked = true;

        // These flags only choose which of the four lose images is enabled; the choice is made
        // whether or not the decision turns out wrong.
        if(knifeLady)
        {
            loseScreen.enabled = false;
            oldLadyLoseScreen.enabled = false;
            zoidbergLoseScreen.enabled = false;
            knifeLoseScreen.enabled = true;
        }
        if(oldLady)
        {
            loseScreen.enabled = false;
            oldLadyLoseScreen.enabled = true;
            zoidbergLoseScreen.enabled = false;
            knifeLoseScreen.enabled = false;
        }
        // liked was just set, so a match with mustLike counts the card through the Level object
        // and anything else loses the round.
        if (liked == mustLike)
        {
            level.SendMessage("increaseCounter");
        }
        else
        {
            Events.OnPlayerLost();
        }
    }

    public void buttonNoped()
    {
        tempPosition = transform.position;
        timer = 3f * returnTime;
        active = false;
        liked = false;
        if(zoidberg)
        {
            loseScreen.enabled = false;
            oldLadyLoseScreen.enabled = false;
            zoidbergLoseScreen.enabled = true;
            knifeLoseScreen.enabled = false;
        }
        if(cutie)
        {
            loseScreen.enabled = true;
            oldLadyLoseScreen.enabled = false;
            zoidbergLoseScreen.enabled = false;
            knifeLoseScreen.enabled = false;
        }
        if (liked == mustLike)
        {
            level.SendMessage("increaseCounter");
        }
        else
        {
            Events.OnPlayerLost();
        }
    }

    void checkPosition()
    {
        tempPosition = transform.position;
        // A timer of 1 starts the easing at once, and it then runs for returnTime seconds.
        timer = 1f;
        // Only a release more than 3 units from center decides the card; nearer, active stays true
        // and the card eases back.
        if (tempPosition.x > 3f)
        {
            active = false;
            liked = true;
            if (knifeLady)
            {
            loseScreen.enabled = false;
            oldLadyLoseScreen.enabled = false;
            zoidbergLoseScreen.enabled = false;
            knifeLoseScreen.enabled = true;
            }
            if(oldLady)
            { 
                loseScreen.enabled = false;
                oldLadyLoseScreen.enabled = true;
                zoidbergLoseScreen.enabled = false;
                knifeLoseScreen.enabled = false;
            }
        }
        else if (tempPosition.x < -3f)
        {
            active = false;
            liked = false;
            if(zoidberg)
            {
            loseScreen.enabled = false;
            oldLadyLoseScreen.enabled = false;
            zoidbergLoseScreen.enabled = true;
            knifeLoseScreen.enabled = false;
            }
            if(cutie)
            {
            loseScreen.enabled = true;
            oldLadyLoseScreen.enabled = false;
            zoidbergLoseScreen.enabled = false;
            knifeLoseScreen.enabled = false;
            }
        }
        if (!active)
        {
            if (liked == mustLike)
            {
                level.SendMessage("increaseCounter");
            }
            else
            {
                Events.OnPlayerLost();
            }
        }
    }

    void Update()
    {
        UpdateRotation();
        UpdateTransparency();
        if (dragging)
        {
            Ray RayOrigin = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 MousePos = RayOrigin.GetPoint(distance);
            transform.position = MousePos - tempDiff;
        }
        else
        {
            timer -= Time.deltaTime / returnTime;
            if (active)
            {
                // Active cards return to their rest point (0, 0.38).
                transform.position = new Vector3(Mathf.SmoothStep(0f, tempPosition.x, timer), Mathf.SmoothStep(0.38f, tempPosition.y, timer), 0);
            }
            else
            {
                // A decided card eases sideways to x = 10 or -10 while keeping its current y.
                if (liked)
                {
                    transform.position = new Vector3(Mathf.SmoothStep(10f, tempPosition.x, timer), transform.position.y, 0);
                }
                else
                {
                    transform.position = new Vector3(Mathf.SmoothStep(-10f, tempPosition.x, timer), transform.position.y, 0);
                }
            }
        }
    }

    void setColor(SpriteRenderer rend, float transparency)
    {
        rend.color = new Color(1f, 1f, 1f, transparency);
    }

    void UpdateTransparency()
    {
        // Opacity is x / 3.5 for like and its negative for nope: at x = 1.75 like gets alpha 0.5
        // and nope -0.5, so only the sign on the side the card moves toward gets a positive alpha.
        setColor(likeRend, (transform.position.x) / 3.5f);
        setColor(nopeRend, (transform.position.x) / -3.5f);
    }

    

    void UpdateRotation()
    {
        // For example, x = -2 with a multiplier of 5 tilts the card -10 degrees about z.
        transform.rotation = Quaternion.Euler(0f, 0f, transform.position.x * rotationMultiplier);
    }
}
