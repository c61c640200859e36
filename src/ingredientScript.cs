/*
 * Lets the player drag an ingredient onto a mug at the world origin. Releasing it within
 * maxDistance shows the cup ingredient, tells the object named Mug whether it was right or wrong,
 * takes a new sorting order from the mug and hides this object. Any other release leaves it where
 * it was dropped.
 */
using UnityEngine;

public class ingredientScript : MonoBehaviour
{

    public GameObject cupIngredient;

    public bool rightIngredient;

    private bool dragging;
    private float distance;
    private Transform cam;
    private Color mouseOverColor = Color.blue;
    private Color originalColor = Color.yellow;
    private float maxDistance = 1.6f;

    void Start()
    {
        cam = GameObject.Find("MainCamera").GetComponent<Transform>();

        cupIngredient.SetActive(false);
    }

    void OnMouseDown()
    {
        // The object sits on layer 10 while held and goes back to layer 9 when released.
        this.gameObject.layer = 10;
        distance = Vector3.Distance(transform.position, cam.position);
        dragging = true;
    }

    void OnMouseUp()
    {
        this.gameObject.layer = 9;

        // Only x and y count here. With maxDistance 1.6, a release at (1, 1) is about 1.41 away
        // and lands in the mug.
        if (Vector2.Distance(transform.position, new Vector2(0, 0)) < maxDistance)
        {
            cupIngredient.SetActive(true);

            if (rightIngredient)
            {
                GameObject.Find("Mug").GetComponent<mugManager>().rightIngredient();
            }
            else
            {
                GameObject.Find("Mug").GetComponent<mugManager>().wrongIngredient();
            }

            // avoid overlapping between added ingredients
            cupIngredient.GetComponent<Renderer>().sortingOrder = GameObject.Find("Mug").GetComponent<mugManager>().getSortingOrderCount();

            this.gameObject.SetActive(false);
        }

        dragging = false;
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
