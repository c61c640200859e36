using UnityEngine;

public class killZone : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Only objects on layer 8 trigger a loss, reported 0.75 seconds later.
        if (col.gameObject.layer == 8)
        {
            Invoke("loseGame", 0.75f);
        }
    }

    void loseGame()
    {
        Events.OnPlayerLost();
    }


    // Update is called once per frame
    void Update()
    {

    }
}
