/*
 * Runs the pimple level: after game start it spawns a pimple inside the Boy collider every
 * spawnRateMin to spawnRateMax seconds and stops on a loss. On time-out it stops spawning, marks
 * every pimple popped, plays the Braces win animation and reports the win winTime seconds later.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class level5manager : MonoBehaviour
{
    public float winTime, spawnRateMin, spawnRateMax;
    public GameObject pimplePrefab;
    PolygonCollider2D col;

    float timer;
    private bool gameStarted;

    void OnEnable()             
    {
        Events.timeOut += winGame;
        Events.gameStarted += gameStart;
        Events.playerLost += gameStop;
    }
    void OnDisable()             
    {
        Events.timeOut -= winGame;
        Events.gameStarted -= gameStart;
        Events.playerLost -= gameStop;
    }

    // Use this for initialization
    void Start ()
    {
        col = GameObject.Find("Boy").GetComponent<PolygonCollider2D>();

        // A zero timer makes the first pimple spawn on the first frame after game start.
        timer = 0f;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(gameStarted)
        {   
            timer -= Time.deltaTime;
            if(timer <= 0f)
            {
                timer = calculateNewTimer();
                Debug.Log("New timer: " + timer);
                SpawnPimple();
            }
        }
	}

    void SpawnPimple()
    {
        bool overlapsCollider = false;
        Vector2 spawnPos = new Vector2(0, 0);
        // Random points in the -5..5 square are tried until one lands inside the collider, so the
        // loop ends only if the collider overlaps that square.
        while(!overlapsCollider)
        {
            spawnPos.x = Random.Range(-5f, 5f);
            spawnPos.y = Random.Range(-5f, 5f);

            if(col.OverlapPoint(spawnPos))
            {
                Instantiate(pimplePrefab, spawnPos, Quaternion.identity);
                overlapsCollider = true;
            }
        
        }
    }

    void gameStart()
    {
        gameStarted = true;
    }
    void gameStop()
    {
        gameStarted = false;
    }

    float calculateNewTimer()
    {
        return Random.Range(spawnRateMin, spawnRateMax);
    }

    void winGame()
    {
        Debug.Log("Trying to win game");
        gameStop();
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("pimple"))
        {
            // Calls each pimple's setActive(false), which switches it to shrinking so none can
            // still burst after the win.
            obj.SendMessage("setActive", false);
        }
        GameObject.Find("Braces").GetComponent<Animator>().SetTrigger("win");
        Invoke("actuallyWinGame", winTime);
    }

    void actuallyWinGame()
    {
        Events.OnPlayerWon();
    }
}
