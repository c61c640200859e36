/*
 * A note that must be clicked before the scrolling camera passes it: falling more than 8 units
 * left of the camera loses the round once, while a click plays the finish animation and removes it
 * after one second.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class Note : MonoBehaviour {


    Transform camera;
    bool active = true;
	// Use this for initialization
	void Start () {
        camera = GameObject.Find("MainCamera").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(active)
        {
            if(transform.position.x < camera.position.x - 8f)
            {
                Events.OnPlayerLost();
                active = false;
            }
        }
	}

    void OnMouseDown()
    {
        GetComponent<Animator>().SetTrigger("finished");
        active = false;
        Destroy(gameObject, 1f);
    }
}
