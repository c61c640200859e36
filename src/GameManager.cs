using UnityEngine;

/// <summary>
/// Runs one level: the start panel, a delayed start, the countdown bar, and the lose panel or the
/// next-level load.
/// </summary>
public class GameManager : MonoBehaviour
{
    public float timeToComplete;

    public float timeToStart;

    public GameObject startPanel;
    public GameObject gameUI;
    public GameObject losePanel;

    private float timer;

    // for countdown bar, from 0 to 800.
    private RectTransform countDownBar;
    /// <summary>
    /// Example: with timeToComplete 10 the multiplier is 80, so the bar moves from x=0 at full time
    /// to x=-800 at zero.
    /// </summary>
    private float countDownDiff = 800f;
    private float countDownMultiplier;

    private bool gameStarted;


    #region enum and event handling
    private void OnEnable()
    {
        Events.playerLost += ShowLosePanel;
        Events.playerWon += LoadNextLevel;
    }

    private void OnDisable()
    {
        Events.playerLost -= ShowLosePanel;
        Events.playerWon -= LoadNextLevel;
    }
    #endregion

    void OnAwake()
    {
        Debug.Log("Awake");
        Time.timeScale = 1;
    }

    void Start()
    {
        Debug.Log("Scene started");

        Time.timeScale = 1;

        Invoke("StartGame", timeToStart);

        timer = timeToComplete;

        countDownBar = GameObject.Find("CountDownBar").GetComponent<RectTransform>();

        // A timeToComplete of zero gives an infinite multiplier.
        countDownMultiplier = countDownDiff / timeToComplete;

        ShowStartPanel();
    }

    void Update()
    {
        if (gameStarted)
        {
            UpdateCountdown();
        }

        // easy level changing 
        if (Input.GetKeyDown(KeyCode.P))
        {
            LoadNextLevel();
        }
    }

    #region Time and count down related

    void UpdateCountdown()
    {
        timer -= Time.deltaTime;

        countDownBar.anchoredPosition = new Vector2(countDownMultiplier * timer - countDownDiff, 0);

        // The time-out fires once, when the timer passes zero; the countdown stops with it.
        if (timer < 0)
        {
            gameStarted = false;
            Events.OnTimeOut();
        }
    }

    void StartGame()
    {
        Debug.Log("Timescale: " + Time.timeScale);
        Debug.Log("invoked");

        ShowGameUI();

        gameStarted = true;

        Events.OnGameStarted();
    }

    public void Restart()
    {
        Debug.Log("Restarting Level");
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);

    }

    public void LoadNextLevel()
    {
        // The lose panel sets timeScale to 0, and it stays 0 across loads unless reset here.
        Time.timeScale = 1; // make sure the game actually plays at the next level

        Debug.Log("Loading next Level");

        // Scenes 0 to 14 make up the build order; loading after scene 14 wraps around to scene 0.
        if (Application.loadedLevel < 14)
        {
            // hard coded the build order and other stuff in here 
            // as it is probably not wanted that different people play the levels in different order
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else
        {
            // back to the start if they are at the end
            Application.LoadLevel(0);
        }
    }

    // if they are missing, add time to them
    void addPenalty(float time)
    {
        // Subtracting shortens the remaining time, so a miss moves the countdown closer to
        // timeout.
        timer -= time;
    }

    void StopTime()
    {
        Time.timeScale = 0;
    }

    void StartTime()
    {
        Time.timeScale = 1;
    }
    #endregion

    #region Panel handling and such

    void ShowStartPanel()
    {
        startPanel.SetActive(true);
        gameUI.SetActive(false);
        losePanel.SetActive(false);
    }

    void ShowGameUI()
    {
        startPanel.SetActive(false);
        gameUI.SetActive(true);
        losePanel.SetActive(false);
    }

    void ShowLosePanel()
    {
        // Freezing time stops the countdown and any Invoke calls; code that must run after this
        // needs unscaled time.
        Time.timeScale = 0;

        startPanel.SetActive(false);
        gameUI.SetActive(false);
        losePanel.SetActive(true);
    }
    #endregion
}
