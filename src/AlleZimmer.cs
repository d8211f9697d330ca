using UnityEngine;

/// <summary>
/// Sits on "ZimmerErkennung", the parent of all Zimmer triggers. GeistImZimmer is the name of the
/// room the creature last walked into, written by Zimmer and compared with Spieler.Raum and the
/// thermometer's Raum.
/// </summary>
public class AlleZimmer : MonoBehaviour
{
    public string GeistImZimmer;
}
