/*
 * After the game-start event, scrolls the assigned camera rightward at a speed that eases from 0
 * up to maxSpeed over timeToReachMaxSpeed seconds; a time-out event is passed on as a player win.
 */
using UnityEngine;

public class cameraMove : MonoBehaviour
{
    public GameObject camera;
    public Vector3 endPosition;
    public float timeToReachMaxSpeed;
    public float maxSpeed;
    float speed;
    float timer;
    bool gameStarted;

    void OnEnable()
    {
        Events.gameStarted += setGameStarted;
        Events.timeOut += playerWon;
    }
    void OnDisable()
    {
        Events.gameStarted -= setGameStarted;
        Events.timeOut -= playerWon;
    }

    void Start()
    {
        timer = 0f;
        speed = 0;
    }

    void Update()
    {
        if (gameStarted)
        {
            timer += Time.deltaTime / timeToReachMaxSpeed;
            // SmoothStep clamps its third argument, so once the timer passes 1 the speed stays at
            // maxSpeed.
            speed = Mathf.SmoothStep(0, maxSpeed, timer);
            camera.transform.position = new Vector3(camera.transform.position.x + speed * Time.deltaTime, camera.transform.position.y, camera.transform.position.z);
        }
    }

    private void playerWon()
    {
        Events.OnPlayerWon();
    }

    private void setGameStarted()
    {
        gameStarted = true;
    }
}
