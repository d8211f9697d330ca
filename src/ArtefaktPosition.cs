/*
 * Marks an artefact spawn point; if ParentObj is set, it becomes the parent of the artefact placed
 * here.
 */
using UnityEngine;

public class ArtefaktPosition : MonoBehaviour
{
    public GameObject ParentObj;
}
