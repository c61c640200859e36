/*
 * Types out a UI Text's starting content one character at a time. Start saves and clears the text,
 * then a coroutine appends each letter, optionally plays a sound, and waits a frame plus
 * letterPause seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class autoType : MonoBehaviour
{
    public AudioClip sound;
    string message;
    public float letterPause = 0.2f;
    // Use this for initialization
    void Start()
    {
        // WaitForSeconds uses scaled time, so the typing would stall if the time scale were 0.
        Time.timeScale = 1;
        message = GetComponent<Text>().text;
        GetComponent<Text>().text = string.Empty;
        StartCoroutine(TypeText());
    }

    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {
            Debug.Log("adding letter");
            GetComponent<Text>().text += letter;
            if (sound)
                GetComponent<AudioSource>().PlayOneShot(sound);
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }

    }
}
