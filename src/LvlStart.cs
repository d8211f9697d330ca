using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds references and numbers for level start. Start does nothing yet.
/// </summary>
public class LvlStart : MonoBehaviour
{
    public GameObject PhotonNetzwerk;
    public int ZufallsNummer, DieseNummer;

    // Start is called before the first frame update
    void Start()
    {
    }
}
