using UnityEngine;

/// <summary>
/// Sits on "AlleZettel". GeistCreator keeps the true and the decoy name here; every Zettel below it
/// reads the pair it shows.
/// </summary>
public class ZettelMaster : MonoBehaviour
{
    public string Vorname;
    public string Nachname;
    public string Fake_Vorname;
    public string Fake_Nachname;
}
