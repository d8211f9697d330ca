/*
 * Holds one public flag; the per-frame update does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackToMainMenu : MonoBehaviour
{
    public bool ZZHH;
    void Update()
    {
    }
}
