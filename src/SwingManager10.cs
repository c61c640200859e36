/*
 * Runs a swing-timing minigame once the game-started event arrives. The clicker sweeps back and
 * forth between two end points, and each left click is judged by the clicker's local x. A click
 * inside the clickable width sends SwingHit to the mamica object. A miss sends a half-second
 * penalty to the object named GameManager and flashes the hit panel for a tenth of a second.
 */
using UnityEngine;

public class SwingManager10 : MonoBehaviour
{
    public float swingTime;
    public GameObject swing;
    public GameObject clicker;
    public GameObject end1;
    public GameObject end2;
    public float clickableWidth;
    bool direction;
    float timer;
    public GameObject mamica;
    bool gameStarted;

    public GameObject hitPanel;

    #region event handling
    private void OnEnable()
    {
        Events.gameStarted += setGameStarted;
    }

    private void OnDisable()
    {
        Events.gameStarted -= setGameStarted;
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        clicker.transform.position = end1.transform.position;
        // The timer is the 0 to 1 SmoothStep factor from end1 to end2. Starting at 1 with
        // direction true puts the clicker near end2 on the first started frame, and it then heads
        // toward end1.
        timer = 1;
        direction = true;

        hitPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (gameStarted)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log(clicker.transform.localPosition.x);
                // The hit zone is centred on the parent's origin. With clickableWidth 0.5, a local
                // x of -0.4 or 0.4 hits and 0.6 misses.
                if (Mathf.Abs(clicker.transform.localPosition.x) <= clickableWidth)
                {
                    mamica.SendMessage("SwingHit");
                }
                else
                {
                    Debug.Log("Miss");
                    GameObject.Find("GameManager").SendMessage("addPenalty", 0.5f);
                    swingMiss();
                }
            }

            if (direction)
            {
                // Dividing by swingTime makes one sweep from end to end take swingTime seconds.
                // The timer is clamped to 0 or 1 when the direction flips.
                timer -= Time.deltaTime / swingTime;
                if (timer <= 0)
                {
                    direction = !direction;
                    timer = 0;
                }
            }
            else
            {
                timer += Time.deltaTime / swingTime;
                if (timer >= 1)
                {
                    direction = !direction;
                    timer = 1;
                }
            }

            clicker.transform.position = new Vector3(Mathf.SmoothStep(end1.transform.position.x, end2.transform.position.x, timer), clicker.transform.position.y, 0);
        }
    }

    void swingMiss()
    {
        hitPanel.SetActive(true);
        Invoke("hideHitPanel", 0.1f);

    }
    void hideHitPanel()
    {
        hitPanel.SetActive(false);
    }

    void setGameStarted()
    {
        gameStarted = true;
    }
}
