using UnityEngine;
public class creditsScript : MonoBehaviour {

	public creditsScript() {
	}

	void OnEnable()
	{
		// On the credits screen the shared timer's timeout returns to the Start level;
		// unsubscribed in OnDisable so a destroyed screen is never called.
		Events.timeOut += loadStart;
	}

  void OnDisable()
	{
		Events.timeOut -= loadStart;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void loadStart()
	{
		MadLevelManager.MadLevel.LoadLevelByName("Start");
	}
}
