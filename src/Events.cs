/*
 * Static hub for game-wide events. Scripts subscribe to the four static events, and any script
 * raises one by calling its matching On method, which can log the method's name and then invokes
 * the handlers if any are attached. Awake keeps the component's object alive across scene loads.
 */
using UnityEngine;
using System.Reflection;

public class Events : MonoBehaviour {

    public delegate void GameAction();
    public delegate void LevelAction();

    /// <summary>
    /// When true, each On method logs its own name, read by reflection, before raising its event.
    /// </summary>
    public static bool debugMessages = false;

    public static event GameAction timeOut;
    public static event GameAction gameStarted;
    public static event LevelAction playerWon;
    public static event LevelAction playerLost;

    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    public static void OnTimeOut()
    {
        if (debugMessages)
        {
            Debug.Log("Event triggered: " + MethodInfo.GetCurrentMethod().Name);
        }

        // An event with no subscribers is null, so this check avoids invoking a null delegate.
        if (timeOut != null)
        {
            timeOut();
        }
    }

    public static void OnGameStarted()
    {
        if (debugMessages)
        {
            Debug.Log("Event triggered: " + MethodInfo.GetCurrentMethod().Name);
        }

        if (gameStarted != null)
        {
            gameStarted();
        }
    }

    public static void OnPlayerWon()
    {
        if (debugMessages)
        {
            Debug.Log("Event triggered: " + MethodInfo.GetCurrentMethod().Name);
        }

        if (playerWon != null)
        {
            playerWon();
        }
    }

    public static void OnPlayerLost()
    {
        if (debugMessages)
        {
            Debug.Log("Event triggered: " + MethodInfo.GetCurrentMethod().Name);
        }

        if (playerLost != null)
        {
            playerLost();
        }
    }
}
