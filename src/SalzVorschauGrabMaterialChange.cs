/*
 * Swaps this mesh's materials for a single salt material, chosen by the Grab component three
 * parents up. Each frame it copies the renderer's shared materials into AkutelleMats. It then sets
 * the array to just Salz_Vorschau while SalzVorschau_aktiv is true, or to just Salz_Normal
 * otherwise. The array is left alone when that material is already present.
 */
using System.Collections.Generic;
using UnityEngine;

public class SalzVorschauGrabMaterialChange : MonoBehaviour
{
    public GameObject GrabParent;
    public List<Material> AkutelleMats;
    void Start()
    {
        // The hierarchy depth is fixed: the great-grandparent must carry Grab, or Update throws.
        GrabParent = transform.parent.parent.parent.transform.gameObject;
    }


    void Update()
    {
        if(AkutelleMats != new List<Material>(transform.GetComponent<MeshRenderer>().sharedMaterials))
        {
            AkutelleMats = new List<Material>(transform.GetComponent<MeshRenderer>().sharedMaterials);
        }

        if (GrabParent.transform.GetComponent<Grab>().SalzVorschau_aktiv == true)
        {
            if(AkutelleMats.Contains(GrabParent.transform.GetComponent<Grab>().Salz_Vorschau) == false)
            {
                // Assigning a one-element array removes every other material from the renderer.
                List<Material> NewMatlist = new List<Material>();
                NewMatlist.Add(GrabParent.transform.GetComponent<Grab>().Salz_Vorschau);
                transform.GetComponent<MeshRenderer>().sharedMaterials = NewMatlist.ToArray();
            }
        }
        else
        {
            if (AkutelleMats.Contains(GrabParent.transform.GetComponent<Grab>().Salz_Normal) == false)
            {
                List<Material> NewMatlist = new List<Material>();
                NewMatlist.Add(GrabParent.transform.GetComponent<Grab>().Salz_Normal);
                transform.GetComponent<MeshRenderer>().sharedMaterials = NewMatlist.ToArray();
            }
        }
    }
}
