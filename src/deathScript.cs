using UnityEngine;

/// <summary>
/// Any timeout loses; no win path exists in this script.
/// </summary>
public class deathScript : MonoBehaviour
{
    private void OnEnable()
    {
        Events.timeOut += endGame;
    }

    private void OnDisable()
    {
        Events.timeOut -= endGame;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void endGame()
    {
        Events.OnPlayerLost();
    }
}
