/*
 * Tracks a ghost inside this object's trigger: in each physics step that a collider tagged or
 * named Geist stays inside, its distance and object are recorded.
 */
using UnityEngine;

public class EMFFeld : MonoBehaviour
{
    public float DistanzZumGeist;
    public GameObject Geist;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {

    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Geist" || other.gameObject.name == "Geist")
        {
            DistanzZumGeist = Vector3.Distance(other.transform.position, transform.position);
            Geist = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "Geist" || other.gameObject.name == "Geist")
        {
            // Leaving sets the distance to 500 but keeps the Geist reference.
            DistanzZumGeist = 500;
        }
    }
}
