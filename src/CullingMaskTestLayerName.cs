/*
 * Shows the name of this object's layer in its TextMeshPro text once at start.
 */
using UnityEngine;
using TMPro;

public class CullingMaskTestLayerName : MonoBehaviour
{
    void Start()
    {
        transform.GetComponent<TextMeshPro>().text = LayerMask.LayerToName(gameObject.layer);
    }
    void Update()
    {
        
    }
}
