/*
 * Asks Unity to unload unreferenced assets once, when this object starts.
 */
using UnityEngine;

public class UnloadUnusedAssets : MonoBehaviour
{
    void Start()
    {
        Resources.UnloadUnusedAssets();
    }
}
