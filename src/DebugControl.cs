using UnityEngine;

public class DebugControl : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // Turns off all Debug.Log output for the whole game from here on.
        Debug.unityLogger.logEnabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
