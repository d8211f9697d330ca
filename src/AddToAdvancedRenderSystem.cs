using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the cameras of all players on the object "AlleSpielerCams"; every player adds its
/// camera when it spawns.
/// </summary>
public class AddToAdvancedRenderSystem : MonoBehaviour
{
    public List<Camera> AlleKameras;

    /// <summary>
    /// Cameras of players who left are destroyed with them and drop out of the list.
    /// </summary>
    void Update()
    {
        AlleKameras.RemoveAll(Kamera => Kamera == null);
    }
}
