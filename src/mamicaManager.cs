/*
 * Counts swing hits, showing mamica[hits] as the current stage; reaching five hits plays the baby
 * animation and sound and wins 1.5 s later, while a time-out with fewer hits loses.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class mamicaManager : MonoBehaviour
{
    public GameObject[] mamica;
    public GameObject baby, baby4;
    int hits;
    int maxHits = 5;

    void OnEnable()
    {
        Events.timeOut += checkHits;
    }
    void OnDisable()
    {
        Events.timeOut -= checkHits;
    }

    void Start()
    {
        baby.SetActive(false);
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
        hits++;
        Debug.Log("HITS: " + hits);
        if (hits >= maxHits)
        {
            checkHits();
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
        // mamica needs at least maxHits entries; here hits only runs from 0 to 4, because reaching
        // 5 goes to checkHits instead.
        mamica[hits].SetActive(true);
    }

    void checkHits()
    {
        if (hits < maxHits)
        {
            Events.OnPlayerLost();
        }
        else
        {
            baby.SetActive(true);
            baby4.SetActive(false);
            baby.GetComponent<Animator>().SetTrigger("finished");
            GameObject.Find("Audio").GetComponent<AudioSource>().Play();
            // The win event waits 1.5 s so the baby animation and sound can play first.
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
