/*
 * Keeps this player's entry on a stream-listing web backend in step with local state. Steam
 * supplies the player's ID, and on each scene change a GET of the streamer list decides whether
 * the player is a listed streamer and fills name, link and language from the matching record.
 * StartStream and EndStream record a time shifted two hours ahead of UTC, flip Stream_Live, post
 * an update of the streamer record, and add or delete the live entry. Update shows the red live
 * background from Stream_Live. No response to a post is read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Networking;
using Steamworks;

public class StreamParent : MonoBehaviour
{

    /// <summary>
    /// Set by CheckIfStreamer when a record carries this player's Steam ID; nothing here sets it
    /// back to false.
    /// </summary>
    public bool Spieler_Ist_Streamer;

    public string MY_Steam_ID;
    public string AktuelleMap;
    public string Stream_Link;
    public string Streamer_Name;
    public string Stream_Sprache;
    public string Stream_Dauer;
    /// <summary>
    /// Sent as LastStream_Post: "ongoing", "ended", or the date with the duration from
    /// VersucheEndZeit.
    /// </summary>
    public string ZeitString;
    /// <summary>
    /// Written with DateTime.ToString and read back with DateTime.Parse, both in the current
    /// culture.
    /// </summary>
    public string UhrzeitStart;
    public string UhrzeiEnde;

    public bool Stream_Live;

    public GameObject LiveRedBG;

    public string URL_CheckIfStreamer = "https://streams.example/MetaEvents/StreamersErlaubt.php";
    public string URL_AddStream = "https://streams.example/MetaEvents/StreamerAddStream.php";
    public string URL_DeleteStream = "https://streams.example/MetaEvents/StreamerDeleteStream.php";
    public string URL_AddStreamer = "https://streams.example/MetaEvents/StreamerData.php";

    // Start is called before the first frame update
    void Start()
    {
        // If Steam does not initialise, MY_Steam_ID keeps its serialized value and the startup
        // EndStream is skipped.
        if (SteamAPI.Init())
        {
            MY_Steam_ID = SteamUser.GetSteamID().ToString();

            // Marks the player as not live at launch and asks the backend to delete any live entry
            // for this ID.
            EndStream();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Stream_Live)
        {
            if (!LiveRedBG.activeSelf)
            {
                LiveRedBG.SetActive(true);
            }
        }
        else
        {
            if (LiveRedBG.activeSelf)
            {
                LiveRedBG.SetActive(false);
            }
        }

        // On the first frame AktuelleMap normally holds no scene name, so the streamer check runs
        // once at load and again after each scene change.
        if (AktuelleMap != SceneManager.GetActiveScene().name )
        {
            AktuelleMap = SceneManager.GetActiveScene().name;
            Debug.Log("StreamParent: Starte CheckIfStreamer");
            StartCoroutine(CheckIfStreamer(URL_CheckIfStreamer));
        }


        if (Spieler_Ist_Streamer)
        {
            if (!this.transform.GetChild(0).gameObject.activeSelf)
            {
                this.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
            


    }

    public void StartStream()
    {
        UhrzeitStart = DateTime.UtcNow.AddHours(2).ToString();
        // The end is set to the zero-length TimeSpan string. UpdateStreamerData compares against
        // the same value to treat the stream as ongoing.
        UhrzeiEnde = TimeSpan.Zero.ToString();
        Stream_Live = true;
        // With the zero-TimeSpan end and Stream_Live true, this posts "ongoing". The add request
        // starts in the same frame, and neither request waits for the other.
        UpdateStreamerData();

        StartCoroutine(AddStreamFkt(MY_Steam_ID, Streamer_Name, Stream_Link, Stream_Sprache));
    }

    public void EndStream()
    {
        UhrzeiEnde = DateTime.UtcNow.AddHours(2).ToString();
        // Must be false before UpdateStreamerData, so that "ended" is sent when no start time is
        // set.
        Stream_Live = false;
        UpdateStreamerData();

        StartCoroutine(DeleteStreamFkt(MY_Steam_ID));
    }


    /// <summary>
    /// Returns "Day.Month.Year (Dauer: duration)" from today's local date and the parsed end minus
    /// start. For example, a start of 20:00:00 and an end of 21:45:30 on the same day give
    /// 01:45:30. DateTime.Parse throws if either string is not a date in the current culture.
    /// </summary>
    public string VersucheEndZeit()
    {
        Debug.Log("VersucheEndZeit: Day" + DateTime.Today.Day.ToString());
        Debug.Log("VersucheEndZeit: Month" + DateTime.Today.Month.ToString());
        Debug.Log("VersucheEndZeit: Year" + DateTime.Today.Year.ToString());
        Debug.Log("VersucheEndZeit: UhrzeiEnde" + UhrzeiEnde);
        Debug.Log("VersucheEndZeit: UhrzeitStart" + UhrzeitStart);
        return DateTime.Today.Day.ToString() + "." + DateTime.Today.Month.ToString() + "." + DateTime.Today.Year.ToString() + " (Dauer: " + (DateTime.Parse(UhrzeiEnde) - DateTime.Parse(UhrzeitStart)).ToString() + ")";
    }



    public void UpdateStreamerData()
    {

        // The duration is used only when both times are set and the end is not a running-stream
        // marker; otherwise Stream_Live alone picks the text.
        if (UhrzeitStart != "" && UhrzeiEnde != "" && UhrzeiEnde != "0" && UhrzeiEnde != TimeSpan.Zero.ToString())
        {
            ZeitString = VersucheEndZeit();
        }
        else
        {
            if (Stream_Live)
            {
                ZeitString = "ongoing";
            }
            else
            {
                ZeitString = "ended";
            }
           
        }


        StartCoroutine(UpdateStreamerDataFkt(MY_Steam_ID, Streamer_Name, ZeitString, Stream_Link, Stream_Sprache, Stream_Live.ToString()));

    }



    public IEnumerator AddStreamFkt(string Var_SteamIDX, string Var_SpielerNameX, string Link, string Sprache)
    {
        WWWForm form = new WWWForm();
        // POST ist auf UNITY Seite (Var), SteamIDX im PHP Backend
        form.AddField("SteamID_Post", Var_SteamIDX);
        form.AddField("SpielerName_Post", Var_SpielerNameX);
        form.AddField("Link_Post", Link);
        form.AddField("Sprache_Post", Sprache);

        WWW www = new WWW(URL_AddStream, form);

        yield return www;
    }


    public IEnumerator DeleteStreamFkt(string Var_SteamIDX)
    {
        WWWForm form = new WWWForm();
        // POST ist auf UNITY Seite (Var), SteamIDX im PHP Backend
        form.AddField("SteamID_Post", Var_SteamIDX);

        WWW www = new WWW(URL_DeleteStream, form);

        yield return www;
    }

    /// <summary>
    /// The live flag is sent as bool.ToString, "True" or "False".
    /// </summary>
    public IEnumerator UpdateStreamerDataFkt(string Var_SteamIDX, string Var_SpielerNameX, string Var_LastStream, string Link, string Sprache, string Stream_LiveX)
    {
        WWWForm form = new WWWForm();
        // POST ist auf UNITY Seite (Var), SteamIDX im PHP Backend
        form.AddField("SteamID_Post", Var_SteamIDX);
        form.AddField("SpielerName_Post", Var_SpielerNameX);
        form.AddField("LastStream_Post", Var_LastStream);
        form.AddField("Link_Post", Link);
        form.AddField("Sprache_Post", Sprache);
        form.AddField("Live_Post", Stream_LiveX);

        WWW www = new WWW(URL_AddStreamer, form);

        yield return www;
    }


    /// <summary>
    /// Each record in the response is separated by '*', and its fields by '#', in the order
    /// SteamID#Name#Link#Language. Only Success is parsed; errors leave all fields unchanged.
    /// </summary>
    IEnumerator CheckIfStreamer(string uri)
    {
        Debug.Log("StreamParent: CheckIfStreamer aus Seite " + uri);
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            switch (webRequest.result)
            {
                case UnityWebRequest.Result.ConnectionError:
                case UnityWebRequest.Result.DataProcessingError:
                    break;
                case UnityWebRequest.Result.ProtocolError:
                    break;
                case UnityWebRequest.Result.Success:

                    string[] Streamer = webRequest.downloadHandler.text.Split('*');
                    Debug.Log("StreamParent: " + Streamer);

                    // Split always returns at least one element, so an empty body gives [""],
                    // which the next check skips.
                    if (Streamer.Length > 0)
                    {
                        if (Streamer[0] != "")
                        {
                            foreach (string EinStreamer in Streamer)
                            {
                                if (EinStreamer != "")
                                {
                                    // Aufsplitten in SteamID, StreamName, Streamlink und Sprache
                                    if (EinStreamer.Split('#')[0] == MY_Steam_ID)
                                    {
                                        Debug.Log("StreamParent: Spieler ist Streamer");
                                        Spieler_Ist_Streamer = true;
                                        // A matching record needs at least four '#' fields, or
                                        // these index reads throw IndexOutOfRangeException.
                                        Streamer_Name = EinStreamer.Split('#')[1];
                                        Stream_Link = EinStreamer.Split('#')[2];
                                        Stream_Sprache = EinStreamer.Split('#')[3];
                                        // Posts at once with the new name, link and language.
                                        UpdateStreamerData();
                                    }
                                    else
                                    {
                                        Debug.Log("StreamParent: Spieler ist NICHT Streamer");
                                    }


                                }
                            }
                        }

                    }




                    break;
            }
        }
    }


}
