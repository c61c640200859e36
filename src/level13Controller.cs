using UnityEngine;

/// <summary>
/// Pill sorting: wins when all three boxes hold enough pills, either at once or at timeout.
/// </summary>
public class level13Controller : MonoBehaviour
{
    public GameObject greenBox;
    public GameObject redBox;
    public GameObject blueBox;

    pillCounter green;
    pillCounter red;
    pillCounter blue;

    private void OnEnable()
    {
        Events.timeOut += checkForWin;
    }

    private void OnDisable()
    {
        Events.timeOut -= checkForWin;
    }

    // Use this for initialization
    void Start()
    {
        green = greenBox.GetComponent<pillCounter>();
        red = redBox.GetComponent<pillCounter>();
        blue = blueBox.GetComponent<pillCounter>();
    }

    // Update is called once per frame
    void Update()
    {
        // The first frame with all boxes full queues the win; disabling stops this check and the
        // time-out one, while the queued win still runs.
        if (green.isFull() && red.isFull() && blue.isFull())
        {
            enabled = false;
            Invoke("win", 1f);
            GameObject.Find("grandpa").GetComponentInChildren<Animator>().SetTrigger("finished");
        }
    }

    void checkForWin()
    {
        if (green.isFull() && red.isFull() && blue.isFull())
        {
            Invoke("win", 1f);
            GameObject.Find("grandpa").GetComponentInChildren<Animator>().SetTrigger("finished");
        }
        else
        {
            Events.OnPlayerLost();
        }
    }

    void win()
    {
        Events.OnPlayerWon();
    }
}
