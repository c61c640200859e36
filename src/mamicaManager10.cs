/*
 * Counts hits that arrive as SwingHit messages and shows the mamica object and baby animation for
 * the current count. Reaching maxHits queues the won event 1.5 seconds later. If the time-out
 * event arrives first, the player loses.
 */
using UnityEngine;

public class mamicaManager10 : MonoBehaviour
{
    public GameObject[] mamica;
    public GameObject[] babies;
    int hits;
    int maxHits = 5;

    #region event handling
    private void OnEnable()
    {
        Events.timeOut += checkHits;
    }

    private void OnDisable()
    {
        Events.timeOut -= checkHits;
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        hits = 0;
        mamicaVisibility();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void SwingHit()
    {
        // Swings after the win are not counted.
        if (hits >= maxHits)
        {
            return;
        }
        // Each counted hit plays the cry at a random pitch between 0.8 and 1.2.
        GameObject.Find("BabyCry").GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
        GameObject.Find("BabyCry").GetComponent<AudioSource>().Play();

        hits++;
        Debug.Log("HITS: " + hits);
        if (hits >= maxHits)
        {
            checkHits();
            mamicaVisibility();
        }
        else
        {
            mamicaVisibility();
        }
    }

    void mamicaVisibility()
    {
        for (int i = 0; i < mamica.Length; i++)
        {
            mamica[i].SetActive(false);
        }

        // Only the mamica at index hits stays active, and the baby at the same index gets the jump
        // trigger.
        mamica[hits].SetActive(true);

        babies[hits].GetComponent<Animator>().SetTrigger("jump");

    }

    void checkHits()
    {
        if (hits < maxHits)
        {
            Events.OnPlayerLost();
        }
        else
        {
            Invoke("Win", 1.5f);
            // Disabling drops the time-out handler, so the win is queued once.
            enabled = false;
        }
    }

    void Win()
    {
        Events.OnPlayerWon();
    }
}
