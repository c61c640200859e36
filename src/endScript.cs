using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// When the player loses, shows this image and after `time` real seconds loads the next scene.
/// </summary>
public class endScript : MonoBehaviour
{
    public float time = 5f;

    private void OnEnable()
    {
        Events.playerLost += endGame;
    }

    private void OnDisable()
    {
        Events.playerLost -= endGame;
    }

    void Start()
    {
        GetComponent<Image>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void endGame()
    {
        GetComponent<Image>().enabled = true;
        // Must use real time because the lose panel sets timeScale to 0, which would stall Invoke.
        InvokeRealTime("creditRoll", time);
        // roll credits 
    }

    void creditRoll()
    {
        Debug.Log("Rolling credits");
        // Uses GameManager's scene order; after the last scene this goes back to scene 0.
        GameObject.Find("GameManager").GetComponent<GameManager>().LoadNextLevel();
    }

    // I had to add this function since I cannot use invoke when my timescale is 0
    public void InvokeRealTime(string functionName, float delay)
    {
        StartCoroutine(InvokeRealTimeHelper(functionName, delay));
    }

    IEnumerator InvokeRealTimeHelper(string functionName, float delay)
    {
        float timeElapsed = 0f;
        while (timeElapsed < delay)
        {
            // Unscaled delta keeps counting while timeScale is 0.
            timeElapsed += Time.unscaledDeltaTime;
            yield return null;
        }

        SendMessage(functionName);
    }
}
