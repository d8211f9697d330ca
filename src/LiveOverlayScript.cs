/*
 * Shows live streamer names in an overlay. On each scene change outside Loading, it fetches a list
 * from URL_SearchStreams and queues the names whose language code matches the current language
 * setting. Outside MainMenu, Update hands the first queued name to StreamerEinblenden, which
 * displays one name at a time. Shown names go into BereitsEingeblendeteStreamer and are never
 * queued again. Nothing runs until the Spracheinstellungen object exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

public class LiveOverlayScript : MonoBehaviour
{

    public string url;
    public string AktuelleSzene;
    public string Szene_Buffer;
    public GameObject SprachObj;
    public string Sprache;
    public string SuchSprache;
    public bool StreamInDieserSpracheGefunden;
    public string[] GefundenerStreamer;
    public List<string> Warteliste;
    public Text EinzublendenderStreamerTXT;
    public List<string> BereitsEingeblendeteStreamer;
    public bool EinblendungAktiv;

    public string URL_SearchStreams = "https://game.example/MetaEvents/LiveStreamers.php";

    private void Update()
    {
        // Update returns early until the settings object is found, so no fetch happens before the
        // language is known.
        if(SprachObj == null)
        {
            SprachObj = GameObject.Find("Spracheinstellungen");
            return;
        }
        else
        {
            if (Sprache != SprachObj.transform.GetComponent<spracheinstellungen>().Sprache)
            {
                Sprache = SprachObj.transform.GetComponent<spracheinstellungen>().Sprache;
                SuchSprache = SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel;
            }
        }
        // Any value assigned to url elsewhere is overwritten on the next frame.
        if(url != "https://game.example/live_EN.html")
        {
            url = "https://game.example/live_EN.html";
        }
        if(AktuelleSzene != SceneManager.GetActiveScene().name)
        {
            AktuelleSzene = SceneManager.GetActiveScene().name;
        }
        // With Szene_Buffer there is one request per scene change. For example, MainMenu, then
        // Loading, then a level fetches on MainMenu and the level only.
        if(AktuelleSzene != "Loading")
        {
            if (Szene_Buffer != AktuelleSzene)
            {
                Szene_Buffer = AktuelleSzene;
                //Erst nur mal bei Szenen Wechsel!
                LiveOverlayMagic();
            }
            
            // The queue lives across scenes, so names found in the menu are shown in the next
            // scene.
            if(AktuelleSzene != "MainMenu")
            {
                // StreamerEinblenden sets EinblendungAktiv on its first step, so the next frame
                // starts no second display.
                if (EinblendungAktiv == false)
                {
                    if (Warteliste.Count > 0)
                    {
                        StartCoroutine(StreamerEinblenden(Warteliste[0]));
                    }
                }
            }
        }
    }

    public void LiveOverlayMagic()
    {
        // Earlier entries are nulled before the request; a successful response replaces the array.
        Array.Clear(GefundenerStreamer, 0, GefundenerStreamer.Length);
        StartCoroutine(GetRequest(URL_SearchStreams));
    }
    /// <summary>
    /// Each name takes 10 seconds: a 5 second wait, then child 0 is visible for 5 seconds.
    /// </summary>
    public IEnumerator StreamerEinblenden(string Einblendung)
    {
        EinblendungAktiv = true;
        yield return new WaitForSeconds(5);
        EinzublendenderStreamerTXT.text = Einblendung;
        transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(5);
        transform.GetChild(0).gameObject.SetActive(false);
        BereitsEingeblendeteStreamer.Add(Einblendung);
        // The name leaves the queue only after it is shown, so GetRequest's Contains check cannot
        // re-add it meanwhile.
        Warteliste.Remove(Einblendung);
        EinblendungAktiv = false;
    }
    IEnumerator GetRequest(string uri)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            // Only a successful request is handled; failed requests leave the queue unchanged.
            switch (webRequest.result)
            {
                case UnityWebRequest.Result.Success:
                    if(webRequest.downloadHandler.text == "")
                    {
                        StreamInDieserSpracheGefunden = false;
                        Array.Clear(GefundenerStreamer, 0, GefundenerStreamer.Length);
                    }
                    else
                    {
                        // Records are separated by '*', and each record splits on '#' into a
                        // language code and a name. For example, "EN#a*DE#b*" with SuchSprache EN
                        // queues a, skips b and ignores the trailing empty record.
                        GefundenerStreamer = webRequest.downloadHandler.text.Split('*');
                        StreamInDieserSpracheGefunden = false;

                        foreach (string GefundenerStreamerX in GefundenerStreamer)
                        {
                            if (GefundenerStreamerX != "")
                            {
                                string[] Aufsplitten = GefundenerStreamerX.Split('#');
                                if (Aufsplitten[0] == SuchSprache)
                                {
                                    // Set for any matching record, even one already queued or
                                    // shown.
                                    StreamInDieserSpracheGefunden = true;
                                    if (!Warteliste.Contains(Aufsplitten[1]) && !BereitsEingeblendeteStreamer.Contains(Aufsplitten[1]))
                                    {
                                        Warteliste.Add(Aufsplitten[1]);
                                        Debug.Log("LiveOverlayScript: Zu Warteliste hinzugefügt: " + Aufsplitten[1] + " (Sprache d. Streams: " + Aufsplitten[0] + " SuchSprache:" + SuchSprache + ")");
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
