/*
 * Moves each kid toward the trap at the same index once the game-started event arrives. Kids grow
 * as they move down and are drawn over kids higher up. A kid within deathDistance plays a death
 * animation and the lose face, and the lost event follows one second later. If the time-out event
 * comes first, the kids stop and the won event follows one second later.
 */
using UnityEngine;

public class moveKid : MonoBehaviour
{
    public float moveSpeed;
    public float scaleMultiplier;
    public float deathDistance;
    public GameObject[] kids;

    public GameObject[] deathTraps;

    Renderer[] kidRenderer;

    public GameObject noSound;

    bool gameStarted;

    bool playedSound;

    bool lost;

    #region event handling
    private void OnEnable()
    {
        Events.timeOut += win;
        Events.gameStarted += startGame;
    }

    private void OnDisable()
    {
        Events.timeOut -= win;
        Events.gameStarted -= startGame;
    }
    #endregion
    // Use this for initialization
    void Start()
    {
        kidRenderer = new Renderer[3];
        for (int i = 0; i < kids.Length; i++)
        {
            kidRenderer[i] = kids[i].GetComponentInChildren<SpriteRenderer>();
            if (kidRenderer[i] == null)
            {
                Debug.Log("WTF IS GOING ON");
            }

            // Each kid starts inactive.
            kids[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (gameStarted)
        {
            for (int i = 0; i < kids.Length; i++)
            {
                // Scale grows with the square of the distance from y = 10. With scaleMultiplier
                // 0.01, a kid at y = 0 has scale 1 and a kid at y = 5 has scale 0.25.
                kids[i].transform.localScale = new Vector2(scaleMultiplier * Mathf.Pow(Mathf.Abs(kids[i].transform.position.y - 10), 2), scaleMultiplier * Mathf.Pow(Mathf.Abs(kids[i].transform.position.y - 10), 2));
                kids[i].transform.position = Vector2.MoveTowards(kids[i].transform.position, deathTraps[i].transform.position, moveSpeed * Time.deltaTime);
                if (kidRenderer[i] != null)
                {
                    // Kids lower on screen draw on top. At y = 2 the order is |ceil(100 × -18)| =
                    // 1800; at y = 5 it is 1500.
                    kidRenderer[i].sortingOrder = Mathf.Abs(Mathf.CeilToInt(100 * (kids[i].transform.position.y - 20)));
                }

                if (Vector3.Distance(kids[i].transform.position, deathTraps[i].transform.position) < deathDistance)
                {
                    // The kid at index 0 dies by electricity; every other kid dies by fire.
                    if (i == 0)
                    {
                        kids[i].GetComponentInChildren<Animator>().SetTrigger("dieElectricity");
                    }
                    else
                    {
                        kids[i].GetComponentInChildren<Animator>().SetTrigger("dieFire");
                    }
                    GameObject.Find("smile").GetComponent<Animator>().SetTrigger("lose");

                    playSoundOnce();
                    // Runs every frame while the kid is in range; only the first kid to reach
                    // its trap queues the loss.
                    if (!lost)
                    {
                        lost = true;
                        Invoke("loseGame", 1f);
                    }
                }
            }
        }
    }

    void playSoundOnce()
    {
        if (!playedSound)
        {
            GetComponent<AudioSource>().Play();
            playedSound = true;
        }
    }

    void startGame()
    {
        Debug.Log("game started"); 
        gameStarted = true;
    }
    void win()
    {
        GameObject.Find("smile").GetComponent<Animator>().SetTrigger("win");

        // With moveSpeed at zero, the kids stop moving during the one-second delay before the win.
        moveSpeed = 0;
        Invoke("actuallyWin", 1f);
    }

    void actuallyWin()
    {
        Events.OnPlayerWon();
    }

    void loseGame()
    {
        Events.OnPlayerLost();
    }
}
