/*
 * Tracks one mission's evidence and payout for the local player, survives scene loads, and settles
 * the result once a menu scene is reached. While a mission scene is active, the master client
 * reads the true traits of the object tagged "Geist" and broadcasts them through Photon RPCs, so
 * every client's copy holds the same Geist_ values. In a menu scene, each client compares its own
 * Spieler_ guesses with those values, fills the Fazit result screen, and adds money and XP scaled
 * by meta-event multipliers read in Awake. It then saves the balance and XP and destroys itself.
 * All of this runs from Update on every fifth frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Photon.Pun;
using Photon.Realtime;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using System;
using System.Linq;
using Steamworks;
using Random = UnityEngine.Random;

/// <summary>
/// Lives on a root object kept across scene loads, so fields filled during a mission are still
/// present when the menu scene evaluates them; it also needs a PhotonView and a deepl_integration
/// component on the same object.
/// </summary>
public class fortschritt : MonoBehaviour
{
    /// <summary>
    /// Result screen; looked up by the name "Fazit" whenever the reference is null, because the
    /// object changes with each scene load.
    /// </summary>
    public GameObject FazitObj;

    /// <summary>
    /// The local player's guesses per evidence kind; each is compared for equality with the
    /// matching Geist_ field, so a correct "no" pays as much as a correct "yes".
    /// </summary>
    public bool Spieler_EMF;
    public bool Spieler_EMF5;
    public bool Spieler_Temp;
    public bool Spieler_Minus;
    public bool Spieler_BMelder;
    public bool Spieler_Ghostbox;
    public bool Spieler_Fingerprint;
    public bool Spieler_Orb;
    public string Spieler_Typ;
    /// <summary>
    /// Compared with Geist_Typ_Int: a match pays KorrekterGeist and 30 XP, while a mismatch without
    /// a defeat wipes the whole Gewinn.
    /// </summary>
    public int Spieler_Typ_Int;
    /// <summary>
    /// Set once the locally owned player's balance was read, which stops the search that otherwise
    /// repeats every fifth frame.
    /// </summary>
    public bool KontoSpielerGefunden;

    /// <summary>
    /// Set at the very start of the scan coroutine, before its two-second wait, so the periodic
    /// check cannot start a second scan during the wait.
    /// </summary>
    public bool GeistScan;
    /// <summary>
    /// Gate for both the trait scan and the one-time transfer of aggression, movement, type,
    /// difficulty and name onto the result screen.
    /// </summary>
    public bool GeistInfoVomGeistErhalten;
    /// <summary>
    /// Makes the difficulty block run at most once, so its XP bonus and GeldBesiegt choice are not
    /// applied twice.
    /// </summary>
    public bool InfosVomGeistEingearbeitet;
    public bool Geist_EMF;
    public bool Geist_EMF5;
    public bool Geist_Temp;
    public bool Geist_Minus;
    public bool Geist_BMelder;
    public bool Geist_Ghostbox;
    public bool Geist_Fingerprint;
    public bool Geist_Orb;
    public bool GeistBesiegt;
    /// <summary>
    /// Compared with the meta event's Wert_String_3 to decide whether a kill counts for a
    /// difficulty-limited ranking event.
    /// </summary>
    public string Geist_Schwirigkeit;
    /// <summary>
    /// 1, 2 and 3 pick GeldBesiegt 100, 150 and 200 and an XP bonus of 0, 20 and 30; any other
    /// value keeps the 100 set in Awake and leaves the difficulty text unchanged.
    /// </summary>
    public int Geist_Schwierigkeit_Int;
    public string Geist_Bewegung;
    public string Geist_Aggro;
    public string Geist_Name;
    public string Geist_Typ;
    /// <summary>
    /// Creature code that Kreatur_Int_To_String turns into a name for achievements and ranking
    /// events, and the key for the book's creature names.
    /// </summary>
    public int Geist_Typ_Int;
    /// <summary>
    /// Number of artifacts found; multiplied by GeldArtefakt at evaluation.
    /// </summary>
    public int Artefakte;
    public int ArtefakteGeldGesamt;
    /// <summary>
    /// Words shown for true and false traits; the four known languages overwrite them, and any
    /// other language keeps whatever value they already hold.
    /// </summary>
    public string JA;
    public string NEIN;

    /// <summary>
    /// Set after the payout is written; Update destroys the object as soon as it is true, so the
    /// evaluation happens at most once.
    /// </summary>
    public bool FazitGezogen;

    /// <summary>
    /// Amount paid for each evidence guess that matches; only the overall money multiplier scales
    /// it.
    /// </summary>
    public int GeldBeweis;
    public int KorrekterGeist;
    public int GeldBesiegt;
    public int GeldArtefakt;
    /// <summary>
    /// Balance copied from the local player during the mission; the evaluation adds the scaled
    /// Gewinn to it and writes it back.
    /// </summary>
    public int Spieler_Kontostand;
    /// <summary>
    /// Sum of all rewards before the overall money multiplier; reset in Start and possibly zeroed
    /// again by the wrong-type rule.
    /// </summary>
    public int Gewinn;

    public GameObject[] AlleSpieler;
    public GameObject AlleZettel;
    /// <summary>
    /// Creature object in the mission scene; its first and last names are copied into Geist_Name.
    /// </summary>
    public GameObject Geist;
    public GameObject SprachObj;

    public int levelstufe;
    public int xp_basis;
    /// <summary>
    /// Accumulates bonus XP from achievements, difficulty and a correct type; after the payout it
    /// holds the player's new total XP.
    /// </summary>
    public int xp_bonus;

    public GameObject MetaEventObj;
    /// <summary>
    /// Multipliers start at 1, so an absent or inactive meta event leaves every amount unchanged.
    /// </summary>
    public int MetaEvent_Multiplikator_XP;
    public int MetaEvent_Multiplikator_Geld;
    public int MetaEvent_Multiplikator_Geld_Kreatur_Erkannt;
    public int MetaEvent_Multiplikator_Geld_Besiegt;
    public int MetaEvent_Multiplikator_Geld_Artefakt;

    /// <summary>
    /// Looked up lazily in EndMissionEvents; while it is absent, no ranking event is reported.
    /// </summary>
    public GameObject EventObj;

    void Awake()
    {      
        // Starts coroutines on the deepl_integration component for the yes and no words; what they
        // produce is handled by that component.
        StartCoroutine(this.transform.GetComponent<deepl_integration>().TranslateStringYesNo("yes", "yes"));
        StartCoroutine(this.transform.GetComponent<deepl_integration>().TranslateStringYesNo("no", "no"));

        // DontDestroyOnLoad only works on root objects, so the object is detached from its parent
        // first.
        transform.parent = null;
        DontDestroyOnLoad(this.gameObject);
        
        // Base rewards; GeldBesiegt may be replaced later by the difficulty choice.
        GeldBesiegt = 100;
        GeldArtefakt = 15;

        MetaEventObj = GameObject.Find("MetaEvents");
        MetaEvent_Multiplikator_XP = 1;
        MetaEvent_Multiplikator_Geld = 1;
        MetaEvent_Multiplikator_Geld_Kreatur_Erkannt = 1;
        MetaEvent_Multiplikator_Geld_Besiegt = 1;
        MetaEvent_Multiplikator_Geld_Artefakt = 1;
        if (MetaEventObj != null)
        {
            // Only a running event changes a multiplier. Each Event_Type sets one multiplier from
            // Wert_Int_1, except XP_Und_Geld_Event, which takes XP from Wert_Int_1 and money from
            // Wert_Int_2.
            if (MetaEventObj.transform.GetComponent<MetaEvents>().EventFindetJetztStatt)
            {
                if (MetaEventObj.transform.GetComponent<MetaEvents>().Event_Type == "XP_Event")
                {
                    MetaEvent_Multiplikator_XP = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_1;
                }
                if (MetaEventObj.transform.GetComponent<MetaEvents>().Event_Type == "Geld_Gesamt_Event")
                {
                    MetaEvent_Multiplikator_Geld = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_1;
                }
                if (MetaEventObj.transform.GetComponent<MetaEvents>().Event_Type == "Geld_Erkannt_Event")
                {
                    MetaEvent_Multiplikator_Geld_Kreatur_Erkannt = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_1;
                }      
                if (MetaEventObj.transform.GetComponent<MetaEvents>().Event_Type == "Geld_Besiegt_Event")
                {
                    MetaEvent_Multiplikator_Geld_Besiegt = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_1;
                }   
                if (MetaEventObj.transform.GetComponent<MetaEvents>().Event_Type == "Geld_Artefakt_Event")
                {
                    MetaEvent_Multiplikator_Geld_Artefakt = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_1;
                }
                if (MetaEventObj.transform.GetComponent<MetaEvents>().Event_Type == "XP_Und_Geld_Event")
                {
                    MetaEvent_Multiplikator_XP = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_1;
                    MetaEvent_Multiplikator_Geld = MetaEventObj.transform.GetComponent<MetaEvents>().Wert_Int_2;
                }  
                // The artifact multiplier is baked into the per-artifact price here, while the
                // other multipliers are applied at payout. For example, a Geld_Artefakt_Event with
                // Wert_Int_1 = 3 makes each artifact worth 45.
                GeldArtefakt = GeldArtefakt * MetaEvent_Multiplikator_Geld_Artefakt;
            }
        }
    }

    void Start()
    {
        // Starts each mission with no reward accumulated.
        Gewinn = 0;

        SprachObj = GameObject.Find("Spracheinstellungen");

    }
    /// <summary>
    /// Receivers for the master client's broadcast in GeistScanDurchführenMitWarten; each one
    /// overwrites a single trait on every client's copy, so all clients judge against the same
    /// values.
    /// </summary>
    [PunRPC]
    public void RPC_Sync_EMF(bool RPC_Bool)
    {
        this.Geist_EMF = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_EMF5(bool RPC_Bool)
    {
        this.Geist_EMF5 = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_Temp(bool RPC_Bool)
    {
        this.Geist_Temp = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_Temp_Minus(bool RPC_Bool)
    {
        this.Geist_Minus = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_BMelder(bool RPC_Bool)
    {
        this.Geist_BMelder = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_Ghostbox(bool RPC_Bool)
    {
        this.Geist_Ghostbox = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_Fingerprint(bool RPC_Bool)
    {
        this.Geist_Fingerprint = RPC_Bool;
    }
    [PunRPC]
    public void RPC_Sync_Orb(bool RPC_Bool)
    {
        this.Geist_Orb = RPC_Bool;
    }
    /// <summary>
    /// Receives the type string; the evaluation compares Geist_Typ_Int, not this string.
    /// </summary>
    [PunRPC]
    public void RPC_Sync_Geisttyp(string RPC_String)
    {
        this.Geist_Typ = RPC_String;
    }
    /// <summary>
    /// Maps a creature code to its German name by separate equality checks. For example, 6 gives
    /// "Dämon" and 17 gives "Buruburu". Codes that are not listed, such as 0, 2 or 4, return the
    /// empty string, so callers that select by name then match nothing.
    /// </summary>
    public static string Kreatur_Int_To_String(int INT)
    {
        string Krea = "";

        if (INT == 1)
        {Krea = "Geist";}
        if (INT == 3)
        {Krea = "Dschinn";}
        if (INT == 5)
        {Krea = "Nonne";}
        if (INT == 6)
        {Krea = "Dämon";}
        if (INT == 8)
        {Krea = "Nachtmahr";}
        if (INT == 9)
        {Krea = "Poltergeist";}
        if (INT == 11)
        {Krea = "Wiedergänger";}
        if (INT == 13)
        {Krea = "Shojo";}
        if (INT == 14)
        {Krea = "Yuki Onna";}
        if (INT == 15)
        {Krea = "Banshee";}
        if (INT == 17)
        {Krea = "Buruburu";}
        if (INT == 20)
        {Krea = "Domowoj";}
        if (INT == 22)
        {Krea = "Baba Yaga";}
        if (INT == 24)
        {Krea = "Drak";}
        if (INT == 26)
        {Krea = "Phantom";}
        if (INT == 28)
        {Krea = "Formwandler";}
        if (INT == 30)
        {Krea = "Arachne";}
        if (INT == 32)
        {Krea = "Ghul";}

        return Krea;
    }

    /// <summary>
    /// Reports a kill to the meta event's ranking. Wert_Int_3 chooses between the plain event types
    /// (1) and the "Ziel_" types (2). A non-empty Wert_String_3 restricts the report to a matching
    /// Geist_Schwirigkeit, while an empty one counts every difficulty. The "_Specific" types pass
    /// the creature name, and the others pass an empty string.
    /// </summary>
    public void EndMissionEvents(int KreaturInt)
    {
        if (EventObj == null)
        {
            EventObj = GameObject.Find("MetaEvents");
        }
        // An unknown code yields an empty name, which the specific event types still receive.
        string Kreatur = Kreatur_Int_To_String(KreaturInt);
        if (EventObj != null)
        {
            if (EventObj.transform.GetComponent<MetaEvents>().Wert_Int_3 == 1)
            {
                if (EventObj.transform.GetComponent<MetaEvents>().Event_Type == "Kill_Creature_Event_Specific")
                {
                    if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 != "")
                    {
                        if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 == Geist_Schwirigkeit)
                        {
                            EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Kill_Creature_Event_Specific", Kreatur);
                        }
                    }
                    else
                    {
                        EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Kill_Creature_Event_Specific", Kreatur);
                    }
                }
                if (EventObj.transform.GetComponent<MetaEvents>().Event_Type == "Kill_Creature_Event")
                {
                    if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 != "")
                    {
                        if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 == Geist_Schwirigkeit)
                        {
                            EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Kill_Creature_Event", "");
                        }
                    }
                    else
                    {
                        EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Kill_Creature_Event", "");
                    }
                }
            }

            if (EventObj.transform.GetComponent<MetaEvents>().Wert_Int_3 == 2)
            {
                if (EventObj.transform.GetComponent<MetaEvents>().Event_Type == "Ziel_Kill_Creature_Event_Specific")
                {
                    if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 != "")
                    {
                        if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 == Geist_Schwirigkeit)
                        {
                            EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Ziel_Kill_Creature_Event_Specific", Kreatur);
                        }
                    }
                    else
                    {
                        EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Ziel_Kill_Creature_Event_Specific", Kreatur);
                    }
                }
                if (EventObj.transform.GetComponent<MetaEvents>().Event_Type == "Ziel_Kill_Creature_Event")
                {
                    if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 != "")
                    {
                        if (EventObj.transform.GetComponent<MetaEvents>().Wert_String_3 == Geist_Schwirigkeit)
                        {
                            EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Ziel_Kill_Creature_Event", "");
                        }
                    }
                    else
                    {
                        EventObj.transform.GetComponent<MetaEvents>().RankingEvent(1, "Ziel_Kill_Creature_Event", "");
                    }
                }
            }
        }    
    }

    /// <summary>
    /// With KreaturInt 0, Ereignis chooses a general achievement. Otherwise the creature name
    /// chooses one achievement, a fixed XP bonus and a kill counter kept through DataToSave. For
    /// example, code 6 ("Dämon") adds 50 XP and raises Kill_Demon from "3" to "4". Unknown codes
    /// change nothing.
    /// </summary>
    public void SteamAchievment(string Ereignis, int KreaturInt)
    {
        if (KreaturInt == 0)
        {
            if (Ereignis == "ErsterAuftrag")
            {
                // Called on every defeat, so these 50 XP are added each time a creature is
                // defeated, not only on the first mission.
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_1");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 50;
            }
            if (Ereignis == "Spieler")
            {
                SteamUserStats.SetAchievement("Sonstiges_PlayerKiller");
                SteamUserStats.StoreStats();
            }
        }
        else
        {
            string Kreatur = Kreatur_Int_To_String(KreaturInt);
            if (Kreatur == "Dämon")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_3");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 50;
                // A missing counter starts at "0"; int.Parse throws if the stored text is not an
                // integer.
                int kills = int.Parse(DataToSave.Load("Kill_Demon", "0"));
                kills++;
                DataToSave.Save("Kill_Demon", kills.ToString());
            }
            if (Kreatur == "Geist")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_4");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 25;
                int kills = int.Parse(DataToSave.Load("Kill_Geist", "0"));
                kills++;
                DataToSave.Save("Kill_Geist", kills.ToString());
            }
            if (Kreatur == "Dschinn")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_5");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Dschinn", "0"));
                kills++;
                DataToSave.Save("Kill_Dschinn", kills.ToString());
            }
            if (Kreatur == "Nonne")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_6");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 50;
                int kills = int.Parse(DataToSave.Load("Kill_Nonne", "0"));
                kills++;
                DataToSave.Save("Kill_Nonne", kills.ToString());
            }

            if (Kreatur == "Nachtmahr")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_7");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Nachtmahr", "0"));
                kills++;
                DataToSave.Save("Kill_Nachtmahr", kills.ToString());
            }
            if (Kreatur == "Poltergeist")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_8");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 30;
                int kills = int.Parse(DataToSave.Load("Kill_Poltergeist", "0"));
                kills++;
                DataToSave.Save("Kill_Poltergeist", kills.ToString());
            }
            if (Kreatur == "Wiedergänger")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_9");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 25;
                int kills = int.Parse(DataToSave.Load("Kill_Wiedergaenger", "0"));
                kills++;
                DataToSave.Save("Kill_Wiedergaenger", kills.ToString());
            }
            if (Kreatur == "Shojo")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_10");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 40;
                int kills = int.Parse(DataToSave.Load("Kill_Shojo", "0"));
                kills++;
                DataToSave.Save("Kill_Shojo", kills.ToString());
            }
            if (Kreatur == "Yuki Onna")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_11");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 30;
                int kills = int.Parse(DataToSave.Load("Kill_YukiOnna", "0"));
                kills++;
                DataToSave.Save("Kill_YukiOnna", kills.ToString());
            }

            if (Kreatur == "Banshee")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_12");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 30;
                int kills = int.Parse(DataToSave.Load("Kill_Banshee", "0"));
                kills++;
                DataToSave.Save("Kill_Banshee", kills.ToString());
            }
            if (Kreatur == "Buruburu")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_13");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 25;
                int kills = int.Parse(DataToSave.Load("Kill_Buruburu", "0"));
                kills++;
                DataToSave.Save("Kill_Buruburu", kills.ToString());
            }
            if (Kreatur == "Domowoj")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_16");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 40;
                int kills = int.Parse(DataToSave.Load("Kill_Domowoj", "0"));
                kills++;
                DataToSave.Save("Kill_Domowoj", kills.ToString());
            }
            if (Kreatur == "Baba Yaga")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_15");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 50;
                int kills = int.Parse(DataToSave.Load("Kill_BabaYaga", "0"));
                kills++;
                DataToSave.Save("Kill_BabaYaga", kills.ToString());
            }
            if (Kreatur == "Drak")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_14");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Drak", "0"));
                kills++;
                DataToSave.Save("Kill_Drak", kills.ToString());
            }

            if (Kreatur == "Phantom")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_18");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Phantom", "0"));
                kills++;
                DataToSave.Save("Kill_Phantom", kills.ToString());
            }
            if (Kreatur == "Formwandler")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_19");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Formwandler", "0"));
                kills++;
                DataToSave.Save("Kill_Formwandler", kills.ToString());
            }
            if (Kreatur == "Arachne")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_20");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Arachne", "0"));
                kills++;
                DataToSave.Save("Kill_Arachne", kills.ToString());
            }
            if (Kreatur == "Ghul")
            {
                SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_21");
                SteamUserStats.StoreStats();
                xp_bonus = xp_bonus + 35;
                int kills = int.Parse(DataToSave.Load("Kill_Ghul", "0"));
                kills++;
                DataToSave.Save("Kill_Ghul", kills.ToString());
            }

        }
    }

    /// <summary>
    /// Finds the player object this client owns (PhotonView.IsMine) and copies its balance into
    /// both this component and the result screen as the old balance. If that player has not spawned
    /// yet, the flag stays false and the search repeats on a later pass.
    /// </summary>
    public void KontoStandSpielerFinden()
    {
        AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject Spieler in AlleSpieler)
        {
            if (Spieler.transform.GetComponent<PhotonView>().IsMine)
            {
                Spieler_Kontostand = Spieler.transform.GetComponent<Spieler>().Kontostand;
                FazitObj.transform.GetComponent<Fazit>().AlterKontostand = Spieler_Kontostand;
                FazitObj.transform.GetComponent<Fazit>().Ref_AlterKontostand.text = Spieler_Kontostand.ToString();
                KontoSpielerGefunden = true;
            }
        }
    }

    /// <summary>
    /// Only the master client reads the creature, after two seconds, and sends each trait to
    /// RpcTarget.All. The master's own copy is set locally and again by its RPC, and other clients
    /// receive the values only through the RPCs. FindGameObjectWithTag is repeated for every trait,
    /// and each read needs an object tagged "Geist" carrying a Geist component.
    /// </summary>
    public IEnumerator GeistScanDurchführenMitWarten()
    {
        GeistScan = true;
        yield return new WaitForSeconds(2);
        if (PhotonNetwork.IsMasterClient)
        {
            Geist_EMF = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().ReagiertAufEMF;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_EMF", RpcTarget.All, Geist_EMF);
            Geist_EMF5 = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().EMF5;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_EMF5", RpcTarget.All, Geist_EMF5);
            Geist_Temp = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().ReagiertAufTemp;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_Temp", RpcTarget.All, Geist_Temp);
            Geist_Minus = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().MinusGrade;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_Temp_Minus", RpcTarget.All, Geist_Minus);
            Geist_BMelder = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().ReagiertAufBMelder;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_BMelder", RpcTarget.All, Geist_BMelder);
            Geist_Ghostbox = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().ReagiertAufGhostBox;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_Ghostbox", RpcTarget.All, Geist_Ghostbox);
            Geist_Fingerprint = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().GibtFingerabdruck;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_Fingerprint", RpcTarget.All, Geist_Fingerprint);
            Geist_Orb = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().HatOrb;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_Orb", RpcTarget.All, Geist_Orb);
            Geist_Typ = GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().Geist_Typ;
            this.transform.GetComponent<PhotonView>().RPC("RPC_Sync_Geisttyp", RpcTarget.All, Geist_Typ);
        }
    }

    /// <summary>
    /// Any scene other than MainMenu, MainMenuAfterStart and Loading counts as a mission. There it
    /// finds the result screen, starts the trait scan once the creature info has arrived, and reads
    /// the balance. In the two menu scenes it runs the one-time evaluation, and in other
    /// non-Loading scenes it keeps the creature name current.
    /// </summary>
    void UpdateNachXFrames_Fortschritt()
    {
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
            {
                if (SceneManager.GetActiveScene().name != "Loading")
                {
                    if (FazitObj == null)
                    {
                        FazitObj = GameObject.Find("Fazit");
                    }
                    if (!GeistScan && GeistInfoVomGeistErhalten)
                    {
                        StartCoroutine(GeistScanDurchführenMitWarten());                       
                    }
                    if (!KontoSpielerGefunden)
                    {
                        KontoStandSpielerFinden();
                    }
                }
            }
        }
  
       if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart")
       {
            if (FazitObj == null)
            {
                FazitObj = GameObject.Find("Fazit");
            }

            // Makes the first child of the result object visible, so the panel is shown on every
            // pass in the menu scenes.
            FazitObj.transform.GetChild(0).gameObject.SetActive(true);
            
            if (!FazitGezogen)
            {
                if (SprachObj == null)
                {
                    SprachObj = GameObject.Find("Spracheinstellungen");
                }

                // Picks the true/false words from the language setting; the Spracheinstellungen
                // object must exist in the menu scene.
                if (GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache == "Deutsch")
                {
                    JA = "ja";
                    NEIN = "nein";
                }
                if (GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache == "English")
                {
                    JA = "yes";
                    NEIN = "no";
                }
                if (GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache == "Russisch")
                {
                    JA = "да";
                    NEIN = "нет";
                }
                if (GameObject.Find("Spracheinstellungen").transform.GetComponent<spracheinstellungen>().Sprache == "Spanisch")
                {
                    JA = "sí";
                    NEIN = "no";
                }
                // These rows show the creature's actual traits, not the player's guesses.
                if (Geist_EMF)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_EMF.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_EMF.text = NEIN;}
                if (Geist_EMF5)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_EMF5.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_EMF5.text = NEIN;}
                if (Geist_Temp)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Temp.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Temp.text = NEIN;}
                if (Geist_Minus)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Minus.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Minus.text = NEIN;}
                if (Geist_BMelder)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_BMelder.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_BMelder.text = NEIN;}
                if (Geist_Ghostbox)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Ghostbox.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Ghostbox.text = NEIN;}
                if (Geist_Fingerprint)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Fingerprint.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Fingerprint.text = NEIN;}
                if (Geist_Orb)
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Orb.text = JA;}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Orb.text = NEIN;}
                FazitObj.transform.GetComponent<Fazit>().Ref_Typ.text = Spieler_Typ;

                // Runs once per mission. It copies the creature's details onto the screen and
                // chooses the defeat reward and XP bonus from the difficulty, whose label text
                // comes from the Levelauswahl object.
                if (GeistInfoVomGeistErhalten && !InfosVomGeistEingearbeitet)
                {
                    FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Aggro.text = Geist_Aggro;
                    FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Bewegung.text = Geist_Bewegung;
                    // Geist_Typ_Int is looked up in the book's translated creature names; while
                    // they are not built (no translation reached the game) no name is shown.
                    GameObject.Find("Buch").transform.GetComponent<BuchNotizen>().AlleKreaturen_String.TryGetValue(Geist_Typ_Int, out string GeistTypName);
                    FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Typ.text = GeistTypName;
                    if (Geist_Schwierigkeit_Int == 1)
                    {
                        xp_bonus = xp_bonus + 0;
                        GeldBesiegt = 100;
                        FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Schwierigkeit.text = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().String_Rookie;
                    }
                    if (Geist_Schwierigkeit_Int == 2)
                    {
                        xp_bonus = xp_bonus + 20;
                        GeldBesiegt = 150;
                        FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Schwierigkeit.text = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().String_Hunter;
                    }
                    if (Geist_Schwierigkeit_Int == 3)
                    {
                        xp_bonus = xp_bonus + 30;
                        GeldBesiegt = 200;
                        FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Schwierigkeit.text = GameObject.Find("Levelauswahl").transform.GetComponent<ZeitungLevelAuswahl>().String_Winchester;
                    }
                    FazitObj.transform.GetComponent<Fazit>().Ref_Geist_Name.text = Geist_Name;
                    InfosVomGeistEingearbeitet = true;
                }

                // A defeat pays GeldBesiegt times its event multiplier. For example, difficulty 3
                // (200) with a Geld_Besiegt_Event factor of 2 adds 400 to Gewinn and shows "400".
                if (GeistBesiegt == true)
                {
                    Gewinn = Gewinn + GeldBesiegt * MetaEvent_Multiplikator_Geld_Besiegt;
                    FazitObj.transform.GetComponent<Fazit>().Ref_GeistErledigt.text = GeldBesiegt * MetaEvent_Multiplikator_Geld_Besiegt + "";
                    //Besiegung Errungenschaften
                    if (SteamAPI.Init())
                    {
                        SteamAchievment("ErsterAuftrag", 0);
                        SteamAchievment("", Geist_Typ_Int);
                        EndMissionEvents(Geist_Typ_Int);
                    }
                }
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_GeistErledigt.text = "0"; xp_bonus = 0;}

                // Each of the eight comparisons pays GeldBeweis when guess and trait agree, with
                // both true or both false. For example, with GeldBeweis 10 and six matches, 60 is
                // added.
                if (Spieler_EMF == Geist_EMF)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_EMF.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_EMF.text = "0";}

                if (Spieler_EMF5 == Geist_EMF5)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_EMF5.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_EMF5.text = "0";}

                if (Spieler_Temp == Geist_Temp)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_Temp.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Temp.text = "0";}

                if (Spieler_Minus == Geist_Minus)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_Minus.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Minus.text = "0";}

                if (Spieler_BMelder == Geist_BMelder)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_BMelder.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_BMelder.text = "0";}

                if (Spieler_Ghostbox == Geist_Ghostbox)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_Ghostbox.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Ghostbox.text = "0";}

                if (Spieler_Fingerprint == Geist_Fingerprint)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_Fingerprint.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Fingerprint.text = "0";}

                if (Spieler_Orb == Geist_Orb)
                {Gewinn = Gewinn + GeldBeweis; FazitObj.transform.GetComponent<Fazit>().Ref_Orb.text = GeldBeweis + "";}
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Orb.text = "0";}

                // The type reward also overwrites the Ref_Typ text, which showed Spieler_Typ a few
                // lines earlier, with the amount earned or "0".
                if (Spieler_Typ_Int == Geist_Typ_Int)
                {Gewinn = Gewinn + KorrekterGeist * MetaEvent_Multiplikator_Geld_Kreatur_Erkannt; FazitObj.transform.GetComponent<Fazit>().Ref_Typ.text = KorrekterGeist * MetaEvent_Multiplikator_Geld_Kreatur_Erkannt + "";
                    xp_bonus = xp_bonus + 30;
                }
                else
                {FazitObj.transform.GetComponent<Fazit>().Ref_Typ.text = "0";}

                // With zero artifacts the artifact text is left as it was. With four artifacts at
                // the base price of 15, 60 is added.
                if (Artefakte > 0)
                {
                    ArtefakteGeldGesamt = Artefakte * GeldArtefakt;
                    Gewinn = Gewinn + ArtefakteGeldGesamt;
                    FazitObj.transform.GetComponent<Fazit>().Ref_Geist_ArtefakteGefunden.text = ArtefakteGeldGesamt + "";
                }
                
                // A wrong type without a defeat cancels the whole reward, including evidence and
                // artifact money. For example, 80 from evidence and 30 from artifacts become 0.
                if (Spieler_Typ_Int != Geist_Typ_Int)
                { 
                    if (!GeistBesiegt)
                    {
                        Gewinn = 0;            
                    }
                }

                // For the locally owned player only: the camera is turned off, and the new balance
                // is the old balance plus Gewinn times the overall money multiplier. For example,
                // 500 + 260 × 2 = 1020. The balance is pushed to the result screen and the player,
                // then saved.
                AlleSpieler = GameObject.FindGameObjectsWithTag("Player");
                foreach (GameObject Spieler in AlleSpieler)
                {
                    if (Spieler.transform.GetComponent<PhotonView>().IsMine)
                    {
                        Spieler.transform.GetComponent<Spieler>().AktiveKamera.transform.GetComponent<Camera>().enabled = false;
                        Spieler_Kontostand = Spieler_Kontostand + Gewinn * MetaEvent_Multiplikator_Geld;
                        FazitObj.transform.GetComponent<Fazit>().NeuerKontostand = Spieler_Kontostand;
                        FazitObj.transform.GetComponent<Fazit>().KontostandEinbetten();
                        Spieler.transform.GetComponent<Spieler>().Kontostand = Spieler_Kontostand;
                        DataToSave.Save("Geld", Spieler_Kontostand.ToString());
                        // Total XP is the saved value plus the bonus times the XP multiplier. For
                        // example, 1200 saved plus 80 × 2 gives 1360, which is saved, given to the
                        // player and left in xp_bonus.
                        int xp = int.Parse(DataToSave.Load("XP", "0"));
                        xp_bonus = xp + xp_bonus*MetaEvent_Multiplikator_XP;
                        DataToSave.Save("XP", xp_bonus.ToString());
                        Spieler.transform.GetComponent<Spieler>().xp = xp_bonus;
                    }
                }
                // Marks the mission as settled, so Update destroys this object in the same frame.
                FazitGezogen = true;
            }

        }
        else
        {
            if (SceneManager.GetActiveScene().name != "Loading")
            {
                // Retries both lookups until both objects exist, and only then reads the name.
                if (AlleZettel == null || Geist == null)
                {
                    AlleZettel = GameObject.Find("AlleZettel");
                    Geist = GameObject.FindGameObjectWithTag("Geist");
                }
                else
                {
                    // The name is refreshed on every pass while in a mission, so the result screen
                    // shows the last name seen before the scene changed.
                    if (Geist_Name != Geist.transform.GetComponent<Geist>().Vorname + " " + Geist.transform.GetComponent<Geist>().Nachname)
                    {   
                        Geist_Name = Geist.transform.GetComponent<Geist>().Vorname + " " + Geist.transform.GetComponent<Geist>().Nachname;
                    }
                }
            }
        }

    }
    private void Update()
    {
        // Runs the scene logic on every fifth frame, for example frames 0, 5 and 10, which keeps
        // the repeated Find calls off the other frames.
        if (UnityEngine.Time.frameCount % 5 == 0)
        {
            UpdateNachXFrames_Fortschritt();
        }
        // Checked after the scene logic, so the object is removed in the same Update that finished
        // the evaluation; Unity performs the actual destruction at the end of the frame.
        if (FazitGezogen)
        {
            Destroy(this.gameObject);
        }
    }
}
