using System.Collections;
using Steamworks;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Community event on the object "MetaEvents". The server names the event running now; fortschritt
/// applies its multipliers, and defeats or artefacts are reported for its ranking. The
/// deepl_integration on this object (MetaEventsÜbersetzen set) translates the event texts.
/// </summary>
public class MetaEvents : MonoBehaviour
{
    public bool EventFindetJetztStatt;
    public string Event_Type;
    public int Wert_Int_1, Wert_Int_2, Wert_Int_3;
    public string Wert_String_3;

    public GameObject EventAnzeige;
    public Text EventNameText, ZeitPunktText, BeschreibungText;

    public string URL_AktuellesEvent = "https://game.example/MetaEvents/AktuellesEvent.php";
    public string URL_RankingEvent = "https://game.example/MetaEvents/RankingEvent.php";

    void Start()
    {
        CheckForEvents();
    }

    public void CheckForEvents()
    {
        StartCoroutine(EventAbfragen());
    }

    /// <summary>
    /// An empty reply means no event. Otherwise the reply is
    /// EventName#Event_Type#ZeitPunkt#Beschreibung#Wert_Int_1#Wert_Int_2#Wert_Int_3#Wert_String_3.
    /// On a failed request the last known event stays.
    /// </summary>
    IEnumerator EventAbfragen()
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(URL_AktuellesEvent))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("MetaEvents: " + webRequest.error);
                yield break;
            }

            string Antwort = webRequest.downloadHandler.text;
            EventFindetJetztStatt = Antwort != "";
            EventAnzeige.SetActive(EventFindetJetztStatt);
            if (!EventFindetJetztStatt)
            {
                Event_Type = "";
                yield break;
            }

            string[] Teile = Antwort.Split('#');
            Event_Type = Teile[1];
            Wert_Int_1 = int.Parse(Teile[4]);
            Wert_Int_2 = int.Parse(Teile[5]);
            Wert_Int_3 = int.Parse(Teile[6]);
            Wert_String_3 = Teile[7];
            Debug.Log("MetaEvents: Event findet statt: " + Teile[0] + " (" + Event_Type + ", " + Wert_Int_1 + ", " + Wert_Int_2 + ", " + Wert_Int_3 + ", " + Wert_String_3 + ")");

            // New texts are translated again; deepl_integration calls MetaDatenEinsetzenNachÜbersetzung
            // once all three have arrived.
            deepl_integration Übersetzer = transform.GetComponent<deepl_integration>();
            if (Übersetzer.EventName != Teile[0] || Übersetzer.ZeitPunkt != Teile[2] || Übersetzer.Wert_String_1 != Teile[3])
            {
                Übersetzer.EventName = Teile[0];
                Übersetzer.ZeitPunkt = Teile[2];
                Übersetzer.Wert_String_1 = Teile[3];
                Übersetzer.Sprache_Buffer = "xxx";
            }
        }
    }

    public void MetaDatenEinsetzenNachÜbersetzung()
    {
        deepl_integration Übersetzer = transform.GetComponent<deepl_integration>();
        EventNameText.text = Übersetzer.Übersetzung_EventName;
        ZeitPunktText.text = Übersetzer.Übersetzung_ZeitPunkt;
        BeschreibungText.text = Übersetzer.Übersetzung_Wert_String_1;
    }

    /// <summary>
    /// Reports points for the running event. The server answers with the player's event standing as
    /// ready-made text, which the stats page shows from "EventStats".
    /// </summary>
    public void RankingEvent(int Punkte, string EventTyp, string Kreatur)
    {
        StartCoroutine(RankingSenden(Punkte, EventTyp, Kreatur));
    }

    IEnumerator RankingSenden(int Punkte, string EventTyp, string Kreatur)
    {
        WWWForm form = new WWWForm();
        form.AddField("SteamID_Post", SteamUser.GetSteamID().ToString());
        form.AddField("Name_Post", DataToSave.Load("SpielerName", ""));
        form.AddField("Punkte_Post", Punkte.ToString());
        form.AddField("EventTyp_Post", EventTyp);
        form.AddField("Kreatur_Post", Kreatur);

        using (UnityWebRequest webRequest = UnityWebRequest.Post(URL_RankingEvent, form))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("MetaEvents: " + webRequest.error);
            }
            else if (webRequest.downloadHandler.text != "")
            {
                DataToSave.Save("EventStats", webRequest.downloadHandler.text);
            }
        }
    }
}
