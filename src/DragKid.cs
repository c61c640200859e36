/*
 * Drags this object with the mouse, keeping the point where it was grabbed. It only moves to
 * points inside the polygon collider on this object or a parent.
 */
using UnityEngine;

public class DragKid : MonoBehaviour
{

    private bool dragging;
    private float distance;
    private Vector3 tempDiff;
    private Transform cam;
    private Color mouseOverColor = Color.blue;
    private Color originalColor = Color.yellow;

    private PolygonCollider2D polyCol;

    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Transform>();
        polyCol = GetComponentInParent<PolygonCollider2D>();
        Debug.Log("Started DragKid");
    }

    void OnMouseDown()
    {
        Debug.Log("Mouse down");
        distance = Vector3.Distance(transform.position, cam.position);
        dragging = true;
        // This is the offset from the object's position to the clicked world point. It is
        // subtracted each frame so the object does not snap its centre to the cursor.
        tempDiff = -transform.position + Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseUp()
    {
        dragging = false;
    }

    void Update()
    {
        if (dragging)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 rayPoint = ray.GetPoint(distance);
            rayPoint = rayPoint - tempDiff;

            // A target point outside the collider is skipped, so the object stays at its last
            // position inside the area.
            if (polyCol.OverlapPoint(rayPoint))
            {
                transform.position = rayPoint;
            }
        }

    }
}
