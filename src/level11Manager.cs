/*
 * Decides the pickup level when the time-out event fires. Item scripts report each pickup through
 * increaseCount or wrongPickup. The level is won only if no wrong item was taken and at least
 * necessaryCount right ones were; a win plays the win animation and raises the won event 1.5
 * seconds later. Otherwise the lost event is raised at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class level11Manager : MonoBehaviour
{
    int count;
    int pickupCount;

    public GameObject failText; 
    public GameObject winScreen;

    public int necessaryCount = 3;
    public int numberOfItems = 10;

    /// <summary>
    /// The first wrong pickup clears this flag and nothing sets it back, so a single wrong item
    /// loses the level.
    /// </summary>
    bool onlyNecessary = true;
    private void OnEnable()
    {
        Events.timeOut += checkWin;
    }

    private void OnDisable()
    {
        Events.timeOut -= checkWin;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Pickup count: " + pickupCount);
    }

    public void wrongPickup()
    {
        Debug.Log("Wrong pickup");
        onlyNecessary = false;
        pickupCount++; 
    }

    public void increaseCount()
    {
        Debug.Log("Okay pickup");
        count++; 
        pickupCount++; 
    }

    void win()
    {
        winScreen.GetComponent<Animator>().SetTrigger("win");
        Invoke("actuallyWin", 1.5f);
    }

    void actuallyWin()
    {
        Events.OnPlayerWon();
    }

    void checkWin()
    {
        if (onlyNecessary && necessaryCount <= count)
        {
            Debug.Log("WINWINWIN");
            win();
        }
        else
        {
            Debug.Log("LSOELOSELOSE");

            // When every item was picked up, the fail text image is hidden before the loss is
            // raised.
            if (pickupCount >= numberOfItems)
            {
                failText.GetComponent<Image>().enabled = false;
            }

            Events.OnPlayerLost();
        }
    }
}
