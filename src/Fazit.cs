using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission summary on "Fazit"; child 0 is the panel that fortschritt shows back in the menu.
/// fortschritt writes the old balance in the house and fills the rest in the menu, so the object
/// stays across scene loads like the journal does.
/// </summary>
public class Fazit : MonoBehaviour
{
    public int AlterKontostand;
    public int NeuerKontostand;

    public Text Ref_AlterKontostand;
    public Text Ref_NeuerKontostand;

    // What the creature really was: yes/no per evidence, type, name, difficulty, aggression, movement.
    public Text Ref_Geist_EMF;
    public Text Ref_Geist_EMF5;
    public Text Ref_Geist_Temp;
    public Text Ref_Geist_Minus;
    public Text Ref_Geist_BMelder;
    public Text Ref_Geist_Ghostbox;
    public Text Ref_Geist_Fingerprint;
    public Text Ref_Geist_Orb;
    public Text Ref_Geist_Typ;
    public Text Ref_Geist_Schwierigkeit;
    public Text Ref_Geist_Name;
    public Text Ref_Geist_Aggro;
    public Text Ref_Geist_Bewegung;
    public Text Ref_Geist_ArtefakteGefunden;

    // Money per item: banished, each evidence answered right, creature type named right.
    public Text Ref_GeistErledigt;
    public Text Ref_EMF;
    public Text Ref_EMF5;
    public Text Ref_Temp;
    public Text Ref_Minus;
    public Text Ref_BMelder;
    public Text Ref_Ghostbox;
    public Text Ref_Fingerprint;
    public Text Ref_Orb;
    public Text Ref_Typ;

    void Awake()
    {
        // DontDestroyOnLoad only keeps root objects.
        transform.parent = null;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Writes the old and the new balance into the panel once fortschritt has settled the mission.
    /// </summary>
    public void KontostandEinbetten()
    {
        Ref_AlterKontostand.text = AlterKontostand.ToString();
        Ref_NeuerKontostand.text = NeuerKontostand.ToString();
    }
}
