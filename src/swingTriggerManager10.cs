using UnityEngine;

/// <summary>
/// Only logs trigger enter and exit.
/// </summary>
public class swingTriggerManager10 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter()
    {
        Debug.Log("enter");
    }

    void OnTriggerExit()
    {
        Debug.Log("Exit");
    }
}
