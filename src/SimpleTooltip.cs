using UnityEngine;

/// <summary>
/// Tooltip texts for a creature trait entry, one pair per trait: the text when the creature has the
/// trait (_Ja) and when it has not (_Nein). deepl_integration.TranslateStringToolTip writes them in
/// the chosen language.
/// </summary>
public class SimpleTooltip : MonoBehaviour
{
    public string TR_Salz_Ja, TR_Salz_Nein, TR_Kreide_Ja, TR_Kreide_Nein, TR_SiehtKreide_Ja, TR_SiehtKreide_Nein;
    public string TR_Flinte_Ja, TR_Flinte_Nein, TR_Weihwasser_Ja, TR_Weihwasser_Nein, TR_Katana_Ja, TR_Katana_Nein;
    public string TR_Messer_Ja, TR_Messer_Nein, TR_Licht_Ja, TR_Licht_Nein, TR_LichtDestroy_Ja, TR_LichtDestroy_Nein;
    public string TR_Sicherung_Ja, TR_Sicherung_Nein, TR_TV_Ja, TR_TV_Nein, TR_Wandblut_Ja, TR_Wandblut_Nein;
    public string TR_Klopf_Ja, TR_Klopf_Nein, TR_Schreien_Ja, TR_Schreien_Nein, TR_Haucht_Ja, TR_Haucht_Nein;
    public string TR_TL_Ja, TR_TL_Nein, TR_Kreuz_Ja, TR_Kreuz_Nein;
}
