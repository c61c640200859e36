/*
 * Judges the tile puzzle when time runs out: the round is won only if tiles 3, 17 and 20 each lie
 * within maxDistanceAllowed of their endpoint. The matching sound and the Animation object's
 * trigger start at once, and the win or loss event follows a second later.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class level4Manager : MonoBehaviour
{
    public float maxDistanceAllowed;
    public GameObject tile3, endpoint3;
    public GameObject tile17, endpoint17;
    public GameObject tile20, endpoint20;
    public GameObject winSound, loseSound;

    void OnEnable()
    {
        Events.timeOut += checkForWin;
    }
    void OnDisable()
    {
        Events.timeOut -= checkForWin;
    }


    void checkForWin()
    {
        Debug.Log("3: " + tile3.transform.position + " " + Vector2.Distance(tile3.transform.position, endpoint3.transform.position));
        Debug.Log("17: " + Vector2.Distance(tile17.transform.position, endpoint17.transform.position));
        Debug.Log("20: " + Vector2.Distance(tile20.transform.position, endpoint20.transform.position));
        // Converting to Vector2 drops z, so only distance in the XY plane counts; any one tile out
        // of range loses.
        if (Vector2.Distance(tile3.transform.position,endpoint3.transform.position) <= maxDistanceAllowed
            && Vector2.Distance(tile17.transform.position, endpoint17.transform.position) <= maxDistanceAllowed
            && Vector2.Distance(tile20.transform.position, endpoint20.transform.position) <= maxDistanceAllowed)
        {
            Debug.Log("PlayerWon");
            winSound.GetComponent<AudioSource>().Play();
            // Invoke finds win and lose by name, so renaming either method would stop the event
            // from firing.
            Invoke("win", 1f);
            GameObject.Find("Animation").GetComponent<Animator>().SetTrigger("win");
        }
        else
        {
            Debug.Log("PlayerLost");
            loseSound.GetComponent<AudioSource>().Play();
            Invoke("lose", 1f);
            GameObject.Find("Animation").GetComponent<Animator>().SetTrigger("lose");
        }
    }

    void win()
    {
        Events.OnPlayerWon();
    }
    void lose()
    {
        Events.OnPlayerLost();
    }

	void Start ()
    {

    }

	void Update ()
    {
	
	}
}
