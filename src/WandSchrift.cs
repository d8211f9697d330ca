using System.Collections;
using UnityEngine;
using Photon.Pun;
using TMPro;

/// <summary>
/// Blood writing on a wall, the "Schrift" object the creature's sensor detects. Its TextMeshPro holds
/// the text; the parent's MeshRenderer is the blood on the wall, hidden until the creature writes.
/// Geist fills Wand_Text_1, Spielername and Wand_Text_2 before WriteText.
/// </summary>
public class WandSchrift : MonoBehaviour
{
    public bool Verfügbar;
    public string Wand_Text_1;
    public string Wand_Text_2;
    public string Spielername;

    void Start()
    {
        Verfügbar = true;
    }

    public void CoolDownStarten()
    {
        StartCoroutine(CoolDown());
    }

    /// <summary>
    /// Sets Verfügbar false for 60 seconds, then back to true.
    /// </summary>
    public IEnumerator CoolDown()
    {
        Verfügbar = false;
        yield return new WaitForSeconds(60);
        Verfügbar = true;
    }

    public void WriteText()
    {
        // Buffered, so players who join later find the writing on the wall.
        transform.GetComponent<PhotonView>().RPC("RPC_WriteText", RpcTarget.AllBuffered, Wand_Text_1, Wand_Text_2, Spielername);
    }

    [PunRPC]
    public void RPC_WriteText(string Text_1, string Text_2, string Name)
    {
        Wand_Text_1 = Text_1;
        Wand_Text_2 = Text_2;
        Spielername = Name;
        transform.parent.transform.GetComponent<MeshRenderer>().enabled = true;
        // One line each, e.g. "Stirb," / "Anna" / "verrecke!". An empty first text leaves no blank
        // line above the name.
        transform.GetComponent<TextMeshPro>().text = (Text_1 + "\n" + Name + "\n" + Text_2).Trim();
    }
}
