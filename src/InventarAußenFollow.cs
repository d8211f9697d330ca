using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps this object (the outer held-item holder AußenInventar, or the first-person camera
/// Ego_cam) on the follow point of the active character model while AußenInventarAktiv is set.
/// FollowObjekte holds one point per model index (movementplayer.Geschlecht, 0 to 23).
/// </summary>
public class InventarAußenFollow : MonoBehaviour
{
    public bool AußenInventarAktiv;
    public List<GameObject> FollowObjekte;
    public GameObject FollowObj;

    // Start is called before the first frame update
    void Start()
    {
        // movementplayer reports only changes of Geschlecht, which starts at 0.
        if (FollowObj == null && FollowObjekte.Count > 0)
        {
            WechselFollowObj(0);
        }
    }

    /// <summary>
    /// Switches to the follow point of model G.
    /// </summary>
    public void WechselFollowObj(int G)
    {
        FollowObj = FollowObjekte[G];
    }

    void LateUpdate()
    {
        if (AußenInventarAktiv && FollowObj != null)
        {
            transform.position = FollowObj.transform.position;
            transform.rotation = FollowObj.transform.rotation;
        }
    }
}
