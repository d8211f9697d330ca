/*
 * Places all players at this object's position when the scene starts. The master client then moves
 * each player whose level-change teleport flag is still unset and sets that flag. It repeats this
 * each frame until AlleSpielerInPos becomes true.
 */
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

public class PlayerPositionCorrector : MonoBehaviour
{
    public GameObject[] SpielerListe;
    public bool[] SpielerBoolPos;
    public bool AlleSpielerInPos;

    // Start is called before the first frame update
    void Start()
    {
        // Start collects the "Player"-tagged objects once; Update works only on this list.
        if (GameObject.FindGameObjectsWithTag("Respawn") != null)
        {
            SpielerListe = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject SpielerTemp in SpielerListe)
            {
                SpielerTemp.transform.position = this.transform.position;
            }
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            if (!AlleSpielerInPos)
            {
                if(SpielerListe.Length != 0)
                {
                    foreach (GameObject SpielerTemp in SpielerListe)
                    {
                        if (!SpielerTemp.transform.GetComponent<Spieler>().TP_Nach_LVL_Wechsel)
                        {
                            // The field is overwritten for every player, so after the loop it
                            // holds the value set for the last player in the list; once it is
                            // true, Update stops moving players.
                            AlleSpielerInPos = false;
                            SpielerTemp.transform.position = this.transform.position;
                            SpielerTemp.transform.GetComponent<Spieler>().TP_Nach_LVL_Wechsel = true;
                        }
                        else
                        {
                            AlleSpielerInPos = true;
                        }
                    }
                }
            }
        }
    }
}
