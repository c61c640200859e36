/*
 * Lets the player drag an item to the object named dropOffPoint. A release within maxDistance
 * picks the item up: it is parented to the camera, its sorting order rises by 100, and the manager
 * on Items is told whether it was needed. Any other release puts it back at y 2.2, keeping its x.
 */
using UnityEngine;

public class midlifeItemScript : MonoBehaviour
{

    private bool dragging;
    private float distance;
    public bool necessary;
    private Transform cam;
    private Rigidbody2D rbody;
    private bool pickedUp;
    private Color mouseOverColor = Color.blue;
    private Color originalColor = Color.yellow;
    public float maxDistance = 2;

    private int sortOrder = 100;

    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Transform>();
        rbody = GetComponent<Rigidbody2D>();
    }

    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {
    }

    void OnMouseDown()
    {
        // The camera distance is stored so the drag ray places the item at that same depth.
        distance = Vector3.Distance(transform.position, cam.position);
        dragging = true;
    }

    void OnMouseUp()
    {
        dragging = false;

        if (Vector2.Distance(transform.position, GameObject.Find("dropOffPoint").transform.position) < maxDistance)
        {
            Debug.Log("Picked up");
            // Removing the rigidbody and disabling the collider stop physics and further mouse
            // events, so an item can be picked up only once.
            Destroy(rbody);
            this.GetComponent<Collider2D>().enabled = false;
            transform.parent = cam.transform;

            GetComponent<Renderer>().sortingOrder += sortOrder;

            if (necessary)
            {
                GameObject.Find("Items").GetComponent<level11Manager>().increaseCount();
            }
            else
            {
                GameObject.Find("Items").GetComponent<level11Manager>().wrongPickup();
            }

        }
        else
        {
            transform.position = new Vector2(transform.position.x, 2.2f);
            Debug.Log("Dropped");
        }
    }

    void Update()
    {
        if (dragging)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 rayPoint = ray.GetPoint(distance);
            transform.position = rayPoint;
        }
    }


}
