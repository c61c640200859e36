/*
 * Wins the cup level when all three cups hold something and still do timeToWait seconds later; cup
 * triggers call checkHits at any time, while after time-out a failed check loses the round.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class level7Manager : MonoBehaviour {

    public float timeToWait;
    public GameObject cup1, cup2, cup3;
    bool gameEnded;

	void OnEnable()             
	{
		Events.timeOut += endGame;
	}
	void OnDisable()             
	{
		Events.timeOut -= endGame;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void endGame()
    {
        gameEnded = true;
        checkHits();
    }

    public void checkHits()
    {
        if(!cup1.GetComponent<cupScript>().isEmpty() && !cup2.GetComponent<cupScript>().isEmpty() && !cup3.GetComponent<cupScript>().isEmpty())
        {
            // The delayed recheck ignores objects that only pass through a cup; every entering
            // object can queue another recheck.
            Invoke("checkHitCountAgain", timeToWait);
        }
        else if(gameEnded)
        {
            Events.OnPlayerLost();
        }
    }

    void checkHitCountAgain()
    {
        if (!cup1.GetComponent<cupScript>().isEmpty() && !cup2.GetComponent<cupScript>().isEmpty() && !cup3.GetComponent<cupScript>().isEmpty())
        {
            Events.OnPlayerWon();
        }
        else if (gameEnded)
        {
            Events.OnPlayerLost();
        }
    }
}
