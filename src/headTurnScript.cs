/*
 * Turns this object about z toward the mouse pointer each frame, within maxRotation degrees.
 */
using UnityEngine;

public class headTurnScript : MonoBehaviour {

	public float maxRotation = 30;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		updateHeadRotation();
	}


	private void updateHeadRotation()
	{
		Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mousePos.z = 0;
		float opposite = mousePos.y - transform.position.y;
		float adjacent = mousePos.x - transform.position.x;
		// Atan gives -90 to 90 degrees, so a pointer at (2,1) or (-2,-1) from the head both yield
		// 26.6°; outside the limit the last rotation is kept.
		float rotation = Mathf.Atan(opposite/adjacent) * Mathf.Rad2Deg;
		
		if (Mathf.Abs(rotation) < maxRotation)
		{
			transform.rotation = Quaternion.Euler(new Vector3(0, 0, rotation));
		}
	}




}
