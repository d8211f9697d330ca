using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugLight : MonoBehaviour
{

    public GameObject Licht1;
    public GameObject Licht2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

}
