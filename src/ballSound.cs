/*
 * Plays the attached audio at a random pitch between 0.8 and 1.2 on each 2D collision.
 */
using UnityEngine;

public class ballSound : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnCollisionEnter2D()
    {
        GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
        GetComponent<AudioSource>().Play();
    }
}
