using UnityEngine;

/// <summary>
/// Stops the persistent music as soon as this scene starts.
/// </summary>
public class deathstopmusic : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameObject.Find("Music").GetComponent<AudioSource>().Stop();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
