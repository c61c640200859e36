/*
 * Keeps a single persistent instance across scenes, and stops or starts its audio source when
 * particular scene indices load.
 */
using UnityEngine;

public class dontdestroy : MonoBehaviour
{
    public bool isStronger;
    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // A later copy sees an existing one and destroys itself, so the first instance survives.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnLevelWasLoaded(int level)
    {
        Debug.Log("Loaded level " + level);
        if (level == 13)
        {
            GetComponent<AudioSource>().Stop();
        }
        if (level == 14)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
