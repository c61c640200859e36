/*
 * Drags a physics body with a spring joint. The spring is off until the object is clicked, its
 * anchor follows the cursor while dragging, and releasing the mouse turns it off.
 */
using UnityEngine;

public class physicsDrag : MonoBehaviour
{

    public SpringJoint2D spring;

    void Awake()
    {
        spring = gameObject.GetComponent<SpringJoint2D>();
        spring.connectedAnchor = gameObject.transform.position;
        spring.enabled = false;
    }

    void OnMouseDown()
    {
        spring.enabled = true;
    }

    void OnMouseDrag()
    {
        if (spring.enabled = true)
        {
            Vector2 worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            spring.connectedAnchor = worldPos;
        }
    }

    void OnMouseUp()
    {

        spring.enabled = false;
    }
}
