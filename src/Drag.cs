/*
 * Lets the player drag the object with the mouse: pressing records its distance from the camera,
 * and while the button is held each frame places the object that far along the ray through the
 * cursor.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{

    bool dragging;
    float distance;
    private Color mouseOverColor = Color.blue;
    private Color originalColor = Color.yellow;

    Transform cam;

    // Use this for initialization
    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Transform>();
    }

    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {
    }

    void OnMouseDown()
    {
        distance = Vector3.Distance(transform.position, cam.position);
        dragging = true;
    }

    void OnMouseUp()
    {
        dragging = false;
    }

    void Update()
    {
        if (dragging)
        {
            Ray RayOrigin = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 MousePos = RayOrigin.GetPoint(distance);

            transform.position = MousePos;
        }
    }


}
