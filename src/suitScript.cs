/*
 * Lets the player drag a clothing item onto the slot marker picked by its isSuit, isPants or
 * isShoes flag. Dropped within one unit, the item is hidden, its dressedVersion shown and it is
 * registered with the clothesManager on the object named Clothes; otherwise it snaps back to its
 * start. Dressing a necessary item asks the manager to check for a win.
 */
using UnityEngine;

public class suitScript : MonoBehaviour {

	public bool isSuit = false;
    public bool isPants = false;
    public bool isShoes = false;
    public bool isNecessary = false;
    public GameObject dressedVersion;

    private Vector2 startPosition;
    private clothesManager cManager;

    private float distanceToleration = 1f;

    private bool dragging = false;
    private float distance;
    private Transform cam;

	public GameObject topPosition;
	public GameObject pantsPosition;
	public GameObject shoesPosition;

    // Use this for initialization
	void Start () {
		cam  = GameObject.Find("MainCamera").GetComponent<Transform>();
        startPosition = gameObject.transform.position;
        // Runs before cManager is set, which works because the undressed path never touches
        // cManager.
        setDressed(false);
        cManager = GameObject.Find("Clothes").GetComponent<clothesManager>();
	}
	
	// Update is called once per frame
	void Update () {
        if (dragging)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // distance was taken on mouse down, so the item stays that far from the camera along
            // the pointer's ray.
            Vector3 rayPoint = ray.GetPoint(distance);
            gameObject.transform.position = rayPoint;
        }
	}

    void OnMouseDown()
    {
        distance = Vector3.Distance(gameObject.transform.position, cam.position);
        dragging = true;
        GameObject.Find("AudioPaper").GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
                GameObject.Find("AudioPaper").GetComponent<AudioSource>().Play();
    }

    void OnMouseUp()
    {
        dragging = false;
        if(closeEnough())
        {
            setDressed(true);
            GameObject.Find("AudioBump").GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
             GameObject.Find("AudioBump").GetComponent<AudioSource>().Play();
        }
        else
        {
             // A miss still goes through setDressed(false), which moves the item back to
             // startPosition.
             setDressed(false);
             GameObject.Find("AudioPaper").GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
             GameObject.Find("AudioPaper").GetComponent<AudioSource>().Play();
        }
    }

    private void changeClothing()
    {
        if(isSuit)
        {
            cManager.changeSuit(this.gameObject);
        }
        if(isPants)
        {
            cManager.changePants(this.gameObject);
        }
        if (isShoes)
        {
            cManager.changeShoes(this.gameObject);
        }
    }


    private bool closeEnough()
    {
        // Flags are tested suit, pants, shoes, so the first set flag picks the marker; with none
        // set the item can never be dressed. Vector2 drops z from both positions.
        if (isSuit == true)
        {
            return Vector2.Distance(this.gameObject.transform.position, topPosition.transform.position) < distanceToleration;
        }
        if (isPants == true)
        {
			return Vector2.Distance(this.gameObject.transform.position, pantsPosition.transform.position) < distanceToleration;
        }
        if (isShoes == true)
        {
			return Vector2.Distance(this.gameObject.transform.position, shoesPosition.transform.position) < distanceToleration;
        }
		return false;
    }

    public void setDressed(bool dressed)
    {
        
        // While dressed the draggable is hidden and its collider off, so it can't be grabbed until
        // another item takes its slot.
        this.gameObject.transform.position = startPosition;
		this.gameObject.GetComponent<Renderer>().enabled  = !dressed;
		this.gameObject.GetComponent<Collider2D>().enabled = !dressed;
		dressedVersion.GetComponent<Renderer>().enabled  = dressed;
        // Such suits and their dressedVersion must have a child.
        if(isSuit == true && isNecessary == true)
        {
			this.gameObject.transform.GetChild(0).GetComponent<Renderer>().enabled  = !dressed;

			dressedVersion.transform.GetChild(0).GetComponent<Renderer>().enabled  = dressed;
        }
       
        if (dressed == true)
        {
            if (isSuit == true)
            {
                cManager.changeSuit(this.gameObject);
            }
            if (isPants == true)
            {
                cManager.changePants(this.gameObject);
            }
            if (isShoes == true)
            {
                cManager.changeShoes(this.gameObject);

            }
            if(isNecessary == true)
            {
                cManager.checkForWin();
            }
        }
    }

    public bool necessary()
    {
        return isNecessary;
    }
        
}
