/*
 * Swaps the skinned mesh's materials between a normal and a hunt material, chosen by a numeric
 * mode that a caller passes in.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinChangeJagd : MonoBehaviour
{
    public SkinnedMeshRenderer Haut;
    public bool ChangeSkinBool;

    public Material Skin_Normal;
    public Material Skin_Jagd;

    public Material[] Skin_Soll;

    /// <summary>
    /// Mode 1 selects Skin_Normal and mode 2 selects Skin_Jagd. Any other value changes nothing.
    /// Each branch replaces the whole material array with a one-element array, so any other
    /// material slots are dropped.
    /// </summary>
    public void SkinChange(int JagdModusJaNein)
    {
        // Skips the reassignment when the target material is already in the renderer's list.
        if(JagdModusJaNein == 1 && new List<Material>(Haut.materials).Contains(Skin_Normal) != true)
        {
            List<Material> Helper = new List<Material>();

            Helper.Add(Skin_Normal);
            Skin_Soll = Helper.ToArray();

            Haut.materials = Skin_Soll;
        }

        if(JagdModusJaNein == 2 && new List<Material>(Haut.materials).Contains(Skin_Jagd) != true)
        {
            List<Material> Helper = new List<Material>();

            Helper.Add(Skin_Jagd);
            Skin_Soll = Helper.ToArray();

            Haut.materials = Skin_Soll;
        }

    }

}
