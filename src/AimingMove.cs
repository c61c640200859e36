/*
 * Moves the object back and forth between from and to: a timer swings between 1 and 0, each leg
 * taking swingTime seconds, and SmoothStep eases the motion at both ends.
 */
using UnityEngine;

public class AimingMove : MonoBehaviour {

	public Vector2 from;
	public Vector2 to;
	public float swingTime;


	float timer;
	bool direction;

	// Use this for initialization
	void Start () {
		direction = true;
		// Starting at 1 puts the object at to first, heading toward from.
		timer = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if (direction) {
			timer -= Time.deltaTime / swingTime;
			if (timer <= 0f) {
				direction = !direction;
				timer = 0f;
			}
		} else {
			timer += Time.deltaTime / swingTime;
			if (timer >= 1f) {
				direction = !direction;
				timer = 1f;
			}
		}
			
		transform.position = new Vector3(Mathf.SmoothStep (from.x, to.x, timer), Mathf.SmoothStep (from.y, to.y, timer), 0f);
	}
}
