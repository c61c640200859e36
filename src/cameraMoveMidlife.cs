/*
 * After the game-started event, moves the assigned camera along x. Its speed eases from 0 up to
 * maxSpeed over timeToReachMaxSpeed seconds.
 */
using UnityEngine;

public class cameraMoveMidlife : MonoBehaviour
{
    public GameObject camera;
    public Vector3 endPosition;

    public float timeToReachMaxSpeed;
    public float maxSpeed;

    private float speed;
    private float timer;

    private bool gameStarted;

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
        timer = 0;
        speed = 0;
    }

    // Update is called once per frame
    void Update()
    {

        if (gameStarted)
        {
            // SmoothStep clamps its factor, so once the timer passes 1 the speed holds at
            // maxSpeed. For example, with 2 seconds to reach the maximum, the speed after 1 second
            // is half of maxSpeed.
            timer += Time.deltaTime / timeToReachMaxSpeed;
            speed = Mathf.SmoothStep(0, maxSpeed, timer);
            camera.transform.position = new Vector3(camera.transform.position.x + speed * Time.deltaTime, camera.transform.position.y, camera.transform.position.z);
        }
    }

    void playerWon()
    {
        Events.OnPlayerWon();
    }

    void setGameStarted() 
    {
        gameStarted = true;
    }

}
