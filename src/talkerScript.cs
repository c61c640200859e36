/*
 * Plays the attached audio clip when the game starts and stops it when the player loses, following
 * both events only while the component is enabled.
 */
using UnityEngine;

public class talkerScript : MonoBehaviour
{



    void OnEnable()
    {
        Events.gameStarted += talk;
        Events.playerLost += stopTalk;
    }
    void OnDisable()
    {
        Events.gameStarted -= talk;
        Events.playerLost -= stopTalk;
    }

    void talk()
    {
        GetComponent<AudioSource>().Play();
    }

    void stopTalk()
    {
        GetComponent<AudioSource>().Stop();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
