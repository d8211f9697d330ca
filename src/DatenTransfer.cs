using UnityEngine;

/// <summary>
/// Survives scene loads and copies the name field's text into Namenstext every frame.
/// </summary>
public class DatenTransfer : MonoBehaviour
{

    public string Namenstext;
    public GameObject InputName;

    public GameObject[] AlleSpieler;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void LateUpdate()
    {
        // Once InputName is destroyed it compares equal to null, so the last copied name is kept.
        if(InputName != null)
        {
            Namenstext = InputName.GetComponent<UnityEngine.UI.Text>().text;
        }
    }
}
