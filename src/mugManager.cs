/*
 * Tracks what has been added to the mug and judges it when the time-out event fires. Each right or
 * wrong ingredient bumps a counter and recomputes edibility. An edible mug plays the win animation
 * and raises the won event after 1.5 seconds; otherwise the lose animation plays and the lost
 * event follows.
 */
using UnityEngine;

public class mugManager : MonoBehaviour
{
    public int maxRightIngredients;
    public int maxWrongIngredients;

    private bool edible;
    private int sortingOrderCount;

    int rightIngredients;
    int wrongIngredients;

    int diff = 50;
    private void OnEnable()
    {
        Events.timeOut += checkEdible;
    }

    private void OnDisable()
    {
        Events.timeOut -= checkEdible;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    void checkEdible()
    {
        // Edible starts false, so a mug with nothing added loses.
        if (edible)
        {
            Invoke("Win", 1.5f);
            GameObject.Find("WinMain").GetComponentInChildren<Animator>().SetTrigger("play");
        }
        else
        {
            GameObject.Find("LoseMain").GetComponentInChildren<Animator>().SetTrigger("play");
            Invoke("Lose", 1.5f);
        }
    }

    void Win()
    {
        Events.OnPlayerWon();
    }

    void Lose()
    {
        Events.OnPlayerLost();
    }

    public void rightIngredient()
    {
        rightIngredients++;
        checkIngredients();
    }

    public void wrongIngredient()
    {
        wrongIngredients++;
        checkIngredients();
    }

    void checkIngredients()
    {
        // With limits of 3 right and 0 wrong, three right ingredients and no wrong ones make the
        // mug edible, and any wrong one spoils it.
        if (rightIngredients < maxRightIngredients || wrongIngredients > maxWrongIngredients)
        {
            edible = false;
        }
        else
        {
            edible = true;
        }

        Debug.Log("Edible: " + edible);
    }

    public int getSortingOrderCount()
    {
        // Each call returns 50 more than the last (50, 100, 150), so later ingredients draw above
        // earlier ones.
        sortingOrderCount += diff;
        return sortingOrderCount;
    }
}
