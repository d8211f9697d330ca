using UnityEngine;

/// <summary>
/// Sits on "Gräber" and names the five graves whose stones GeistCreator fills with the drawn names.
/// </summary>
public class NamenSammlung : MonoBehaviour
{
    public GameObject Grab_1;
    public GameObject Grab_2;
    public GameObject Grab_3;
    public GameObject Grab_4;
    public GameObject Grab_5;
}
