/*
 * Serializable snapshot of the player state held by a Pause component. It covers name, outfit,
 * money, car colour, language, version string, two volumes, the player inventory and twenty car
 * item lists of strings. The constructor fills it from a live Pause, so one must exist before a
 * snapshot can be built.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The attribute lets serializers that honour it, such as Unity's own, include this class's public
/// fields.
/// </summary>
[System.Serializable]
public class SpeicherDaten
{
    public string SpielerName;
    public string Outfit;
    public int Geld;

    public int AutoFarbe;

    public string Sprache;

    public string Versionsnummer;

    /// <summary>
    /// Each car item list is taken from Pause by reference. The snapshot therefore shares list
    /// instances with Pause, and later edits to those lists show up here.
    /// </summary>
    public List<string> Liste_Inventar_Auto_Flinte;
    public List<string> Liste_Inventar_Auto_TL;
    public List<string> Liste_Inventar_Auto_EMF;
    public List<string> Liste_Inventar_Auto_Salz;
    public List<string> Liste_Inventar_Auto_Kreide;
    public List<string> Liste_Inventar_Auto_BMelder;
    public List<string> Liste_Inventar_Auto_Thermo;
    public List<string> Liste_Inventar_Auto_FZ;
    public List<string> Liste_Inventar_Auto_Benzin;
    public List<string> Liste_Inventar_Auto_Schaufel;
    public List<string> Liste_Inventar_Auto_Katana;
    public List<string> Liste_Inventar_Auto_ExoBuch;
    public List<string> Liste_Inventar_Auto_Radio;
    public List<string> Liste_Inventar_Auto_Weihwasser;
    public List<string> Liste_Inventar_Auto_Messer;
    public List<string> Liste_Inventar_Auto_Alk;
    public List<string> Liste_Inventar_Auto_Teppich;
    public List<string> Liste_Inventar_Auto_Dosen;
    public List<string> Liste_Inventar_Auto_Modeheft;
    public List<string> Liste_Inventar_Auto_Koffer;

    /// <summary>
    /// The constructor sets neither volume, so a fresh snapshot holds 0 for both.
    /// </summary>
    public float LautstärkeMusik;
    public float LautstärkeAllgemein;

    public List<string> SpielerInventar;

    /// <summary>
    /// Copies value fields and list references one by one from the given Pause. A null pause throws
    /// on the first access.
    /// </summary>
    public SpeicherDaten (Pause pause)
    {
        SpielerName = pause.SpielerName;
        Outfit = pause.Outfit;
        Geld = pause.Geld;
        Sprache = pause.Sprache;
        Versionsnummer = pause.Versionsnummer;

        AutoFarbe = pause.AutoFarbe;

        Liste_Inventar_Auto_Flinte = pause.Liste_Inventar_Auto_Flinte;
        Liste_Inventar_Auto_TL = pause.Liste_Inventar_Auto_TL;
        Liste_Inventar_Auto_EMF = pause.Liste_Inventar_Auto_EMF;
        Liste_Inventar_Auto_Salz = pause.Liste_Inventar_Auto_Salz;
        Liste_Inventar_Auto_Kreide = pause.Liste_Inventar_Auto_Kreide;
        Liste_Inventar_Auto_BMelder = pause.Liste_Inventar_Auto_BMelder;
        Liste_Inventar_Auto_Thermo = pause.Liste_Inventar_Auto_Thermo;
        Liste_Inventar_Auto_FZ = pause.Liste_Inventar_Auto_FZ;
        Liste_Inventar_Auto_Benzin = pause.Liste_Inventar_Auto_Benzin;
        Liste_Inventar_Auto_Schaufel = pause.Liste_Inventar_Auto_Schaufel;
        Liste_Inventar_Auto_Katana = pause.Liste_Inventar_Auto_Katana;
        Liste_Inventar_Auto_ExoBuch = pause.Liste_Inventar_Auto_ExoBuch;
        Liste_Inventar_Auto_Radio = pause.Liste_Inventar_Auto_Radio;
        Liste_Inventar_Auto_Weihwasser = pause.Liste_Inventar_Auto_Weihwasser;
        Liste_Inventar_Auto_Messer = pause.Liste_Inventar_Auto_Messer;
        Liste_Inventar_Auto_Alk = pause.Liste_Inventar_Auto_Alk;

        Liste_Inventar_Auto_Teppich = pause.Liste_Inventar_Auto_Teppich;
        Liste_Inventar_Auto_Dosen = pause.Liste_Inventar_Auto_Dosen;
        Liste_Inventar_Auto_Modeheft = pause.Liste_Inventar_Auto_Modeheft;
        Liste_Inventar_Auto_Modeheft = pause.Liste_Inventar_Auto_Modeheft;

        Liste_Inventar_Auto_Koffer = pause.Liste_Inventar_Auto_Koffer;

        // The player inventory is also shared by reference rather than copied.
        SpielerInventar = pause.SpielerInventar;
    }
}
