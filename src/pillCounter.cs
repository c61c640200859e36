/*
 * Counts colliders tagged with boxColor that are inside this trigger. The box reports full while
 * that count is at least pillCount.
 */
using UnityEngine;

public class pillCounter : MonoBehaviour
{

    public string boxColor;
    public int pillCount;
    bool full;
    int currentCount;

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == boxColor)
        {
            Debug.Log("TriggerEnter");
           currentCount ++;
           enoughPills();
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == boxColor)
        {
            Debug.Log("TriggerExit");
            // The count is rechecked on exit, so a box can stop being full. With pillCount 3,
            // taking out one of three pills clears full.
            currentCount--;
            enoughPills();
        }
    }

    void enoughPills()
    {
        if (currentCount >= pillCount)
        {
            full = true;
        }
        else
        {
            full = false;
        }
    }
    public bool isFull()
    {
        return full;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
