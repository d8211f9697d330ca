using UnityEngine;

/// <summary>
/// Holds a reference to the licence plate object for other scripts.
/// </summary>
public class AutoSammlungReferenzen : MonoBehaviour
{
    public GameObject Nummernschild;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
