using UnityEngine;
using Random = UnityEngine.Random;

public class level6button : MonoBehaviour
{
    public bool likeButton;
    public GameObject level;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Forwards the choice to the level object, which applies it to the current profile.
    /// </summary>
    void OnMouseUp()
    {
        if (likeButton)
        {
            level.SendMessage("likeCurrent");
        }
        else
        {
            level.SendMessage("nopeCurrent");
        }
    }
}
