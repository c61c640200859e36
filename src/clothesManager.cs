/*
 * Tracks which item is worn in each of three slots and decides the outcome. When an item is
 * dressed it calls a change method, which sends the slot's previous item back through
 * setDressed(false). A win or loss event is raised one second later by Invoke, from checkForWin
 * after a necessary item is worn or from timeOutCheckForWin on Events.timeOut.
 */
using UnityEngine;

public class clothesManager : MonoBehaviour {

    /// <summary>
    /// Worn item per slot, null until something is dressed into it; each needs a suitScript, since
    /// the checks call it without testing for null.
    /// </summary>
    GameObject currentSuit;
    GameObject currentPants;
    GameObject currentShoes;

	public GameObject topPosition;
	public GameObject pantsPosition;
	public GameObject shoesPosition;

	public clothesManager() {
	}

	void OnEnable()
	{
		Events.timeOut += timeOutCheckForWin;
	}

  void OnDisable()
	{
		Events.timeOut -= timeOutCheckForWin;
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void changeSuit(GameObject newSuit)
	{
		Debug.Log("Changing suit");
		// setDressed(false) never calls back into this manager, so replacing an item cannot loop.
		if (currentSuit != null)
		{
			currentSuit.GetComponent<suitScript>().setDressed(false);
		}
		currentSuit = newSuit;
	}

	public void changePants(GameObject newPants)
	{
		Debug.Log("Changing pants");
		if (currentPants != null)
		{
			currentPants.GetComponent<suitScript>().setDressed(false);
		}
		currentPants = newPants;
	}

	public void changeShoes(GameObject newShoes)
	{
		Debug.Log("Changing shoes");
		if (currentShoes != null)
		{
			currentShoes.GetComponent<suitScript>().setDressed(false);
		}
		currentShoes = newShoes;
	}

	private void timeOutCheckForWin()
	{
		// Winning needs all three slots holding items marked necessary; one empty slot or one
		// unnecessary item means a loss.
		if (currentSuit != null && currentSuit.GetComponent<suitScript>().necessary() && currentPants != null && currentPants.GetComponent<suitScript>().necessary() && currentShoes != null && currentShoes.GetComponent<suitScript>().necessary())
		{
			Invoke("win", 1f);
			GameObject.Find("smile").GetComponentInChildren<Animator>().SetTrigger("win");
			GameObject.Find("married").GetComponentInChildren<Animator>().SetTrigger("win");
		}
		else
		{
			// trigger lose animations here
			Invoke("lose", 1f);
			GameObject.Find("smile").GetComponentInChildren<Animator>().SetTrigger("lose");
		}
	}

	public void checkForWin()
	{
		// Unlike the time-out check, a failed check here only logs, so play goes on.
		if (currentSuit != null && currentSuit.GetComponent<suitScript>().necessary() && currentPants != null && currentPants.GetComponent<suitScript>().necessary() && currentShoes != null && currentShoes.GetComponent<suitScript>().necessary())
		{
			// trigger animations here
			Invoke("win", 1f);
			GameObject.Find("Win").GetComponentInChildren<Animator>().SetTrigger("win");
			
		}
		else
		{
			Debug.Log("Not there yet");
		}
	}

	private void win()
	{
		Events.OnPlayerWon();
	}

	private void lose()
	{
		Events.OnPlayerLost();
	}
	
	private void actuallyWin()
	{
		Events.OnPlayerWon();
	}
}
