/*
 * FarbeZu replaces every material slot on this object's MeshRenderer and on KofferRaumObj's
 * MeshRenderer with a one-element array, so both objects then show only the given material.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatChangeTest : MonoBehaviour
{
    public Material Mat_1, Mat_2, Mat_3, Mat_4, Mat_5, Mat_6, Mat_7, Mat_8, Mat_9, Mat_10;
    public GameObject KofferRaumObj;
    public List<Material> Alle_Mats;

    // Update is called once per frame
    void Update()
    {
    }

    public void FarbeZu(Material Mat)
    {
        Material[] Neu = {
            Mat
        };
        transform.GetComponent<MeshRenderer>().materials = Neu;
        KofferRaumObj.transform.GetComponent<MeshRenderer>().materials = Neu;
    }
}
