using UnityEngine;

/// <summary>
/// Plays its sound on both press and release, with the pitch randomised between 0.8 and 1.2 each
/// time.
/// </summary>
public class playSound : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
        GetComponent<AudioSource>().Play();
    }

    void OnMouseUp()
    {
        GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
        GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
