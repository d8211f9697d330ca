using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

/// <summary>
/// The spirit-box radio the other players see on a player (player child 10, child 0). It holds the
/// creature's answer clips per question kind, sends the creature's answer to every client and plays
/// the radio's static: in the hand radio for its owner, from this radio for everyone else.
/// </summary>
public class RadioExtern : MonoBehaviour
{
    public List<AudioClip> A_Ort;
    public List<AudioClip> A_Alter;
    public List<AudioClip> A_Geschlecht;
    public List<AudioClip> A_FragtManNicht;
    public List<AudioClip> A_GeistFragtZUrück;

    /// <summary>
    /// Kategorie 0 Ort, 1 Alter, 2 Geschlecht, 3 FragtManNicht, 4 GeistFragtZUrück; Zufall is the
    /// clip index into that list. The answer goes to StimmerkennungLvL's RPC of that kind on every
    /// client, which plays the clip on its GeistStimme; the Ort answer also shows who asked what.
    /// </summary>
    public void Geiststimme_Fkt(int Kategorie, int Zufall, string Phrase, string Sprecher)
    {
        PhotonView LvLPV = GameObject.Find("StimmerkennungLVL").transform.GetComponent<PhotonView>();
        if (Kategorie == 0)
        {
            LvLPV.RPC("RPC_Ort", RpcTarget.AllViaServer, Zufall, Phrase, Sprecher);
        }
        if (Kategorie == 1)
        {
            LvLPV.RPC("RPC_Alter", RpcTarget.AllViaServer, Zufall);
        }
        if (Kategorie == 2)
        {
            LvLPV.RPC("RPC_Geschlecht_Radio", RpcTarget.AllViaServer, Zufall);
        }
        if (Kategorie == 3)
        {
            LvLPV.RPC("RPC_FragtManNicht", RpcTarget.AllViaServer, Zufall);
        }
        if (Kategorie == 4)
        {
            LvLPV.RPC("RPC_GeistFragtZUrück", RpcTarget.AllViaServer, Zufall);
        }
    }

    /// <summary>
    /// Starts or stops the static. The owner's hand radio (whose ObjektFunktion set the static clip)
    /// follows at once, since ObjektFunktion checks it again every frame; the other clients hear it
    /// from this radio.
    /// </summary>
    public void Rauschen(bool An)
    {
        AudioSource RadioInnen = transform.parent.transform.parent.transform.GetComponent<SteuerungInventar>().Ego_Radio.transform.GetComponent<AudioSource>();
        if (An)
        {
            RadioInnen.Play();
        }
        else
        {
            RadioInnen.Stop();
        }
        transform.GetComponent<PhotonView>().RPC("RPC_Rauschen", RpcTarget.AllViaServer, An);
    }

    [PunRPC]
    public void RPC_Rauschen(bool An)
    {
        if (!transform.GetComponent<PhotonView>().IsMine)
        {
            AudioSource Audio = transform.GetComponent<AudioSource>();
            if (An)
            {
                Audio.clip = transform.parent.transform.parent.transform.GetComponent<SteuerungInventar>().Ego_Radio.transform.GetComponent<ObjektFunktion>().Rauschen;
                Audio.Play();
            }
            else
            {
                Audio.Stop();
            }
        }
    }
}
