/*
 * On awake, moves the "Auto" object onto this spawn point's pose and has its first child's
 * inventory redisplayed.
 */
using UnityEngine;

public class AutoSpawnTeleport : MonoBehaviour
{
    void Awake()
    {
        GameObject.Find("Auto").transform.position = transform.position;
        GameObject.Find("Auto").transform.rotation = transform.rotation;

        GameObject.Find("Auto").transform.GetChild(0).transform.GetComponent<AutoInventar>().DisplayInventar();
    }
    void Update()
    {
        
    }
}
