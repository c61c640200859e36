/*
 * Steps through the people cards in order: counter indexes the current card, the only one whose
 * level6drag is enabled, while the next card is shown but not draggable and the rest are hidden.
 * Each increaseCounter from a correctly judged card advances it. When every card is done the
 * Animate win trigger plays and the win event fires 2 s later; a time-out before that loses.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class level6manager : MonoBehaviour
{
    public GameObject[] people;
    int counter = 0;

    void OnEnable()
    {
        Events.timeOut += checkForWin;
    }
    void OnDisable()
    {
        Events.timeOut -= checkForWin;
    }

    // Use this for initialization
    void Start()
    {
        // The current and next cards are shown first, then every other card is hidden.
        setActivePeople();
        deactivatePeople();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void setActivePeople()
    {
        for (int i = 0; i < people.Length; i++)
        {
            if (i == counter)
            {
                people[i].SetActive(true);
                people[i].GetComponent<level6drag>().enabled = true;
            }
            else if(i == (counter + 1))
            {
                people[i].SetActive(true);
                people[i].GetComponent<level6drag>().enabled = false;
            }
            else
            {
            }
        }
    }

    void deactivatePeople()
    {
        for (int i = 0; i < people.Length; i++)
        {
            if (i == counter)
            {
            }
            else if (i == counter + 1)
            {
            }
            else
            {
                people[i].SetActive(false);
                people[i].GetComponent<level6drag>().enabled = false;
            }
        }
    }

    void setActiveDrags()
    {
        for(int i = 0; i < people.Length; i++)
        {
            if(i == counter)
            {
                Debug.Log("ENABLING DRAG on" + counter);
                people[i].GetComponent<level6drag>().enabled = true;
            }
            else
            {
                people[i].GetComponent<level6drag>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Both like and nope act on people[counter], the card currently on top.
    /// </summary>
    void likeCurrent()
    {
        Debug.Log("Like button press");
        people[counter].GetComponent<level6drag>().buttonLiked();
    }

    void nopeCurrent()
    {
        Debug.Log("Nope button press");
        people[counter].GetComponent<level6drag>().buttonNoped();
    }

    void increaseCounter()
    {
        counter++;
        Debug.Log("People counter: " + counter);
        // Equality catches the step past the last card; e.g. with 5 people the fifth correct card
        // makes counter 5 and wins.
        if(counter == people.Length)
        {
            GameObject.Find("Animate").GetComponentInChildren<Animator>().SetTrigger("win");
            Invoke("Win", 2f);
        }
        else
        {
            setActivePeople();
            // Hiding is delayed half a second, so the previous card, now outside the shown pair,
            // keeps sliding away before it is deactivated.
            Invoke("deactivatePeople", 0.5f);
        }
    }

    void checkForWin()
    {
        if (counter >= people.Length)
        {
            GameObject.Find("Animate").GetComponentInChildren<Animator>().SetTrigger("win");
            Invoke("Win", 2f);
        }
        else
        {
            Events.OnPlayerLost();
        }
    }

    void Win()
    {
        Events.OnPlayerWon();
    }
}
