/*
 * Fetches the current vote from a web endpoint, fills the vote panel with its texts, date range
 * and three vote counts, and lets the player vote once. Check_If_Election parses a '*'-separated
 * reply and stores the vote number and the '#'-joined list of voter IDs. The three VoteFor_Opt
 * methods post those back with the player's Steam ID. Posting a vote runs the check again, which
 * refreshes the counts, the eligibility and the panel button. IstAbstimmBerechtigt is the shared
 * gate: a reply sets it, and a vote clears it until the next reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using UnityEngine.Networking;
using Steamworks;
using System;

public class DemoCrazy : MonoBehaviour
{
    /// <summary>
    /// Holds the IDs from reply part 11, split on '#'; it is used to tell whether the local Steam
    /// ID has already voted.
    /// </summary>
    public List<string> AlleAbgestimmtList;
    /// <summary>
    /// Raw part 11 of the reply; a vote sends it back with the new ID appended after a '#'.
    /// </summary>
    public string AlleAbgestimmtEinString;

    /// <summary>
    /// True only after a reply showed the local ID missing from the voter list, or an empty list;
    /// cleared as soon as a vote is sent.
    /// </summary>
    public bool IstAbstimmBerechtigt;

    /// <summary>
    /// Vote number taken from reply part 10 and sent along with each vote.
    /// </summary>
    public int ZählerAbstimmung;
    /// <summary>
    /// Decides whether the panel button is shown; true only when a vote is running and its title
    /// part is not empty.
    /// </summary>
    public bool AbstimmungFindetStatt;




    public GameObject DemoCrazyMenu;
    public GameObject DemoCrazyButton;

    public string Abstimmung_Überschrift;
    public string Abstimmung_Beschreibung;
    public string Abstimmung_Von_Datum;
    public string Abstimmung_Bis_Datum;
    public string Abstimmung_Option_1;
    public string Abstimmung_Option_2;
    public string Abstimmung_Option_3;

    /// <summary>
    /// Vote counts are kept as the raw reply strings and parsed to int only for the bar chart.
    /// </summary>
    public string Abstimmung_Option_Votes_1;
    public string Abstimmung_Option_Votes_2;
    public string Abstimmung_Option_Votes_3;

    /// <summary>
    /// Set from the date range in the reply; when the reply holds no vote, they keep their values
    /// from the last check.
    /// </summary>
    public bool Abstimmung_FindetJetztStatt;
    public bool Abstimmung_FindetBaldStatt;
    public bool Abstimmung_Beendet;


    public string URL_Abstimmung_Allgemein = "https://votes.example/DemoCrazy/DemoCrazy_AskForElection.php";
    public string URL_Abstimmung_AddVote = "https://votes.example/DemoCrazy/DemoCrazy_AddVoteToElection.php";
    public string URL_Abstimmer = "https://votes.example/DemoCrazy/DemoCrazy_AddVoteToVoter.php";

    public UnityEngine.UI.Text Obj_Abstimmung_Überschrift;
    public UnityEngine.UI.Text Obj_Abstimmung_Beschreibung;
    public UnityEngine.UI.Text Obj_Datum;
    public UnityEngine.UI.Text Obj_Option_1;
    public UnityEngine.UI.Text Obj_Option_2;
    public UnityEngine.UI.Text Obj_Option_3;
    public UnityEngine.UI.Text Obj_Option_1_Votes;
    public UnityEngine.UI.Text Obj_Option_2_Votes;
    public UnityEngine.UI.Text Obj_Option_3_Votes;

    public GameObject BarChartObj;

    /// <summary>
    /// Tint for the option backgrounds while the player may still vote; the next colour is used
    /// once they may not.
    /// </summary>
    public UnityEngine.Color FarbeStimmberechtigt;
    public UnityEngine.Color FarbeNichtStimmberechtigt;

    void OnEnable()
    {
        // The check runs as a coroutine, so the branch below sees AbstimmungFindetStatt from the
        // previous check, or false before any check.
        CheckIfElectionGoingOn();

        if (AbstimmungFindetStatt)
        {
            if(!DemoCrazyButton.activeSelf)
            {
                DemoCrazyButton.SetActive(true);
            }
        }
        else
        {
            if (DemoCrazyButton.activeSelf)
            {
                DemoCrazyButton.SetActive(false);
            }
        }
    }

    public void CheckIfElectionGoingOn()
    {
        StartCoroutine(Check_If_Election(URL_Abstimmung_Allgemein));
    }

    public void VoteFor_Opt_1()
    {
        if (IstAbstimmBerechtigt)
        {
            // Cleared before the posts start, so further clicks send nothing until a new reply
            // marks the player eligible again.
            IstAbstimmBerechtigt = false;
            // Two independent posts: one adds the vote to the election, the other records the
            // voter with the saved player name.
            StartCoroutine(VoteFor_Abstimmung(SteamUser.GetSteamID().ToString(), ZählerAbstimmung, "Option_1"));
            StartCoroutine(VoteForAbstimmer(SteamUser.GetSteamID().ToString(), DataToSave.Load("SpielerName", "spielername"), "Option_1"));
        }
    }
    public void VoteFor_Opt_2()
    {
        if (IstAbstimmBerechtigt)
        {
            IstAbstimmBerechtigt = false;
            StartCoroutine(VoteFor_Abstimmung(SteamUser.GetSteamID().ToString(), ZählerAbstimmung, "Option_2"));
            StartCoroutine(VoteForAbstimmer(SteamUser.GetSteamID().ToString(), DataToSave.Load("SpielerName", "spielername"), "Option_2"));
        }
    }
    public void VoteFor_Opt_3()
    {
        if (IstAbstimmBerechtigt)
        {
            IstAbstimmBerechtigt = false;
            StartCoroutine(VoteFor_Abstimmung(SteamUser.GetSteamID().ToString(), ZählerAbstimmung, "Option_3"));
            StartCoroutine(VoteForAbstimmer(SteamUser.GetSteamID().ToString(), DataToSave.Load("SpielerName", "spielername"), "Option_3"));
        }
    }


    public IEnumerator VoteFor_Abstimmung(string Var_SteamIDX, int ZählerAbstimmungX, string VoteOption)
    {
        Debug.Log("VoteFor_Abstimmung: SteamID: " + Var_SteamIDX);
        WWWForm form = new WWWForm();
        // The voter field carries the whole known voter list plus this ID; for example, list "a#b"
        // and ID "c" give "a#b#c".
        string Zähler = AlleAbgestimmtEinString + "#" + Var_SteamIDX;

        form.AddField("SteamID_Post", Zähler);
        form.AddField("ElectionNR_Post", ZählerAbstimmungX);
        form.AddField("VoteOption_Post", VoteOption);

        WWW data = new WWW(URL_Abstimmung_AddVote, form);
        Debug.Log("VoteFor_Abstimmung" + ZählerAbstimmungX.ToString() + " Vote: " + VoteOption);
        // Waits for the post whatever its result, then fetches again so the counts and eligibility
        // reflect the new vote.
        yield return data;
        CheckIfElectionGoingOn();
    }

    public IEnumerator VoteForAbstimmer(string Var_SteamIDX, string Var_SpielerNameX, string VotedFor)
    {
        WWWForm form = new WWWForm();

        form.AddField("SteamID_Post", Var_SteamIDX);
        form.AddField("SpielerName_Post", Var_SpielerNameX);
        form.AddField("VoteOption_Post", VotedFor);

        WWW data = new WWW(URL_Abstimmer, form);

        // Nothing reads this reply; the coroutine ends once the post completes.
        yield return data;
    }

    private IEnumerator SetzeBuchStabenVorOptionen()
    {
        // After half a second, puts a), b) and c) in front of whatever text the option labels hold
        // at that moment.
        yield return new WaitForSeconds(0.5f);

        Obj_Option_1.text = "a) " + Obj_Option_1.text;
        Obj_Option_2.text = "b) " + Obj_Option_2.text;
        Obj_Option_3.text = "c) " + Obj_Option_3.text;

    }

    private IEnumerator Check_If_Election(string uri)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            string[] pages = uri.Split('/');
            int page = pages.Length - 1;

            switch (webRequest.result)
            {
                case UnityWebRequest.Result.Success:

                    // Reply parts by index: 0 title, 1 description, 2 start and 3 end as
                    // year-month-day, 4 to 6 option texts, 7 to 9 counts, 10 vote number, 11 an
                    // optional '#'-separated list of voter IDs.
                    string[] TextAusSeite = webRequest.downloadHandler.text.Split('*');

                    // No vote running: the reply is empty, which splits into one empty part.
                    if (TextAusSeite.Length > 1)
                    {
                        string[] TimeFrom = TextAusSeite[2].Split('-');
                        string[] TimeTo = TextAusSeite[3].Split('-');

                        // The dates have no time part, so each is midnight at the start of its
                        // day. A malformed part makes int.Parse throw, which ends the coroutine
                        // before the button update.
                        DateTime Election_Start = new DateTime(int.Parse(TimeFrom[0]), int.Parse(TimeFrom[1]), int.Parse(TimeFrom[2]));
                        DateTime Election_Ende = new DateTime(int.Parse(TimeTo[0]), int.Parse(TimeTo[1]), int.Parse(TimeTo[2]));


                        // Compares against UTC shifted by two hours. The midnight that starts the
                        // end day meets both this test and the running test below.
                        if(DateTime.UtcNow.AddHours(2)  >= Election_Ende)
                        {
                            Abstimmung_Beendet = true;
                        }
                        else
                        {
                            Abstimmung_Beendet = false;
                        }

                        if (DateTime.UtcNow.AddHours(2) >= Election_Start && DateTime.UtcNow.AddHours(2) <= Election_Ende)
                        {
                            Abstimmung_FindetJetztStatt = true;

                        }
                        else
                        {
                            Abstimmung_FindetJetztStatt = false;
                        }
                        // The start midnight itself counts as both running and upcoming.
                        if (DateTime.UtcNow.AddHours(2) <= Election_Start)
                        {
                            Abstimmung_FindetBaldStatt = true;
                        }
                        else
                        {
                            Abstimmung_FindetBaldStatt = false;
                        }

                    }

                    // With a single-part reply this flag keeps its last value; if that value was
                    // true, the empty part 0 below sets AbstimmungFindetStatt to false.
                    if (Abstimmung_FindetJetztStatt)
                    {
                        if (TextAusSeite.Length != 0)
                        {
                            if (TextAusSeite[0] != "")
                            {
                                AbstimmungFindetStatt = true;
                                // Each text part may hold several '#'-separated entries; only the
                                // first is used.
                                string[] Titel = TextAusSeite[0].Split('#');
                                string[] Beschreibung = TextAusSeite[1].Split('#');
                                string[] Option1 = TextAusSeite[4].Split('#');
                                string[] Option2 = TextAusSeite[5].Split('#');
                                string[] Option3 = TextAusSeite[6].Split('#');
                                string SpielSprache = DataToSave.Load("Spiel_Sprache", "English"); 


                                // Each label's text goes to TranslateString of the
                                // deepl_integration component on this object, one coroutine per
                                // label.
                                StartCoroutine(transform.transform.GetComponent<deepl_integration>().TranslateString(Titel[0], Obj_Abstimmung_Überschrift));
                                StartCoroutine(transform.transform.GetComponent<deepl_integration>().TranslateString(Beschreibung[0], Obj_Abstimmung_Beschreibung));
                                StartCoroutine(transform.transform.GetComponent<deepl_integration>().TranslateString(Option1[0], Obj_Option_1));
                                StartCoroutine(transform.transform.GetComponent<deepl_integration>().TranslateString(Option2[0], Obj_Option_2));
                                StartCoroutine(transform.transform.GetComponent<deepl_integration>().TranslateString(Option3[0], Obj_Option_3));
                                // Started alongside the five coroutines above, not after them.
                                StartCoroutine(SetzeBuchStabenVorOptionen());

                                string[] TimeFromNoTrans = TextAusSeite[2].Split('-');
                                string[] TimeToNoTrans = TextAusSeite[3].Split('-');

                                Abstimmung_Option_Votes_1 = TextAusSeite[7];
                                Abstimmung_Option_Votes_2 = TextAusSeite[8];
                                Abstimmung_Option_Votes_3 = TextAusSeite[9];

                                // Reorders year-month-day into day.month.year for both ends,
                                // joined by " - ".
                                Obj_Datum.text = TimeFromNoTrans[2] + "." + TimeFromNoTrans[1] + "." + TimeFromNoTrans[0] + " - " + TimeToNoTrans[2] + "." + TimeToNoTrans[1] + "." + TimeToNoTrans[0];
                                Obj_Option_1_Votes.text = Abstimmung_Option_Votes_1;
                                Obj_Option_2_Votes.text = Abstimmung_Option_Votes_2;
                                Obj_Option_3_Votes.text = Abstimmung_Option_Votes_3;

                                // The counts must parse as integers here; if parsing fails, the
                                // label texts above have already been set.
                                BarChartObj.transform.GetComponent<BarChart>().UpdateAllGraphs(int.Parse(Abstimmung_Option_Votes_1), int.Parse(Abstimmung_Option_Votes_2), int.Parse(Abstimmung_Option_Votes_3));
                                // Stored so the next vote post sends this vote number.
                                ZählerAbstimmung = int.Parse(TextAusSeite[10]);


                                // Eligibility changes only when part 11 exists; a reply with
                                // exactly 11 parts leaves IstAbstimmBerechtigt and the tints as
                                // they were.
                                if (TextAusSeite.Length > 11)
                                {
                                    Debug.Log("TextAusSeite[10]: " + TextAusSeite[10]);
                                    Debug.Log("TextAusSeite.Length " + TextAusSeite.Length);
                                    if (TextAusSeite[11].Length > 0)
                                    {
                                        AlleAbgestimmtEinString = TextAusSeite[11];
                                        string[] AlleAbgestimmt = TextAusSeite[11].Split('#');

                                        // Cleared first so that IDs from an earlier reply do not
                                        // remain.
                                        AlleAbgestimmtList.Clear();

                                        foreach (string s in AlleAbgestimmt)
                                        {
                                            AlleAbgestimmtList.Add(s);
                                        }

                                        // Membership is an exact string match against the Steam ID
                                        // as text.
                                        if (!AlleAbgestimmtList.Contains(SteamUser.GetSteamID().ToString()))
                                        {
                                            IstAbstimmBerechtigt = true;
                                            Obj_Option_1.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeStimmberechtigt;
                                            Obj_Option_2.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeStimmberechtigt;
                                            Obj_Option_3.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeStimmberechtigt;
                                        }
                                        else
                                        {
                                            IstAbstimmBerechtigt = false;
                                            Obj_Option_1.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeNichtStimmberechtigt;
                                            Obj_Option_2.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeNichtStimmberechtigt;
                                            Obj_Option_3.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeNichtStimmberechtigt;
                                        }
                                    }
                                    else
                                    {
                                        // An empty part 11 means no one has voted yet, so the
                                        // player may vote.
                                        IstAbstimmBerechtigt = true;
                                        Obj_Option_1.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeStimmberechtigt;
                                        Obj_Option_2.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeStimmberechtigt;
                                        Obj_Option_3.transform.parent.transform.GetComponent<UnityEngine.UI.Image>().color = FarbeStimmberechtigt;
                                    }
                                }


                            }
                            else
                            {
                                AbstimmungFindetStatt = false;
                            }

                        }
                        else
                        {
                            AbstimmungFindetStatt = false;
                        }

                    }
                    else
                    {
                        AbstimmungFindetStatt = false;
                    }


                    break;
                // On a failed request every field keeps its value, so the button update below
                // repeats the previous state.
                case UnityWebRequest.Result.ConnectionError:
                case UnityWebRequest.Result.ProtocolError:
                case UnityWebRequest.Result.DataProcessingError:
                    break;
            }
        }

        // The button follows the reply; OnEnable could only show the previous result.
        DemoCrazyButton.SetActive(AbstimmungFindetStatt);
    }


}
