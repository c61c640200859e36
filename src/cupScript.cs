using UnityEngine;

public class cupScript : MonoBehaviour {

    level7Manager levelManager;
    bool empty = true;
	// Use this for initialization
	void Start () {
        levelManager = GameObject.Find("Level").GetComponent<level7Manager>();
	}
	
	// Update is called once per frame
	void Update () {
        // eulerAngles.z is in 0..360. A value from 80 to 280 means the cup has tipped past upright
        // by 80 degrees or more, which loses the round once: the check stops with it.
        if (transform.rotation.eulerAngles.z <= 280f && transform.rotation.eulerAngles.z >= 80f)
        {
            Events.OnPlayerLost();
            enabled = false;
        }
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        empty = false;
        levelManager.checkHits();
    }

    void OnTriggerExit2D(Collider2D col)
    {
        empty = true;
    }

    /// <summary>
    /// Stay keeps empty false while a ball remains inside; exit clears it.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        empty = false;
    }

    public bool isEmpty()
    {
        return empty;
    }
}
