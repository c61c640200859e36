/*
 * A pimple that grows from minSize to maxSize over timeToSplash seconds and bursts when the time
 * runs out, stopping the level's spawning and losing the round 1.5 s later. A click inside its
 * circle collider before then pops it: a sound at random pitch and particles play, then it shrinks
 * to nothing over timeToDestroy seconds and is removed.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class pimple : MonoBehaviour
{

    public float timeToSplash, minSize, maxSize, timeToDestroy;

    public GameObject standardPuss;
    public GameObject emergencyPuss;

    float timer, scale;

    Camera cam;
    CircleCollider2D col;

    bool active = true;

    // Use this for initialization
    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Camera>();
        col = GetComponent<CircleCollider2D>();
        transform.localScale = new Vector3(minSize, minSize, 1);
        timer = timeToSplash;
    }

    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            timer -= Time.deltaTime;
            // timer / timeToSplash falls from 1 to 0, so the scale grows from minSize to maxSize;
            // e.g. halfway, with sizes 0.2 and 1, it is 0.6.
            scale = Mathf.Lerp(maxSize, minSize, timer / timeToSplash);

            transform.localScale = new Vector3(scale, scale, 1);

            if (timer <= 0f)
            {
                GameObject.Find("Braces").GetComponent<Animator>().SetTrigger("lose");
                emergencyPuss.GetComponent<ParticleSystem>().Play();
                GameObject.Find("Level").SendMessage("gameStop");
                Invoke("loseGame", 1.5f);
                // A burst pimple stops here and can no longer be popped; the queued loss still runs.
                enabled = false;
            }
        }
        else
        {
            timer -= Time.deltaTime;
            // Shrinking starts from maxSize whatever size the pimple had when popped, and reaches
            // 0 as the timer runs out.
            scale = Mathf.Lerp(0f, maxSize, timer / timeToDestroy);

            transform.localScale = new Vector3(scale, scale, 1);

            if (timer <= 0f)
            {
                // Once the timer is below zero Lerp clamps the scale to 0, and removal is
                // requested on each frame until the object is gone.
                Destroy(gameObject, 1.5f);
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            //Checkar om musen klickade på en pimple
            Vector3 MousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Zeroing z puts the click in the 2D plane of the collider for the overlap test.
            MousePos.z = 0f;
            if (col.OverlapPoint(MousePos) && active)
            {
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
                standardPuss.GetComponent<ParticleSystem>().Play();
                active = false;
                timer = timeToDestroy;
            }
        }

    }

    void setActive(bool act)
    {
        active = act;
    }

    void loseGame()
    {
        Events.OnPlayerLost();
        Debug.Log("Lost");
    }

}
