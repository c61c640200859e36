/*
 * Activates three kid objects, each after its own delay in seconds counted from Start.
 */
using UnityEngine;

public class sleepScript : MonoBehaviour
{
    public GameObject kid1;
    public float sleep1;
    public GameObject kid2;
    public float sleep2;
    public GameObject kid3;
    public float sleep3;

    // Use this for initialization
    void Start()
    {
        // Each wake-up is scheduled independently, so the order follows the delay values rather
        // than the call order.
        Invoke("WakeUp1", sleep1);
        Invoke("WakeUp2", sleep2);
        Invoke("WakeUp3", sleep3);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void WakeUp1()
    {
        kid1.SetActive(true);
    }
    void WakeUp2()
    {
        kid2.SetActive(true);
    }
    void WakeUp3()
    {
        kid3.SetActive(true);
    }
}
