/*
 * Each time the object is enabled, it fetches a fixed web page and shows or hides a news panel
 * (background, headline and text) based on the reply. If LiveOverlayScript reports a stream found
 * for the language, any successful request shows the panel. Otherwise the panel is shown only when
 * the downloaded text is non-empty. Failed requests change nothing, and disabling the object hides
 * all three parts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class RemoveNewsFromWeb : MonoBehaviour
{
    public string url;
    public GameObject SpracheObj;
    public GameObject Hintergrund;
    public GameObject Headline;
    public GameObject Text_objekt;
    public GameObject LiveOverlay;


    void OnEnable()
    {
        if (SpracheObj == null)
        {
            // Looks up the language settings object by name only when none was assigned in the
            // inspector.
            SpracheObj = GameObject.Find("Spracheinstellungen");
        }
        url = "https://gamenews.example/news_EN.html";
        if (url != "")
        {
            StartCoroutine(GetRequest(url));

        }

    }
    IEnumerator GetRequest(string uri)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();

            string[] pages = uri.Split('/');


            switch (webRequest.result)
            {
                case UnityWebRequest.Result.Success:
                    // The overlay state is read after the download finishes, so a change during
                    // the request is taken into account.
                    if (LiveOverlay.transform.GetComponent<LiveOverlayScript>().StreamInDieserSpracheGefunden == false)
                    {
                        if (webRequest.downloadHandler.text == "")
                        {
                            Hintergrund.gameObject.SetActive(false);
                            Headline.gameObject.SetActive(false);
                            Text_objekt.gameObject.SetActive(false);
                        }
                        else
                        {
                            Hintergrund.gameObject.SetActive(true);
                            Headline.gameObject.SetActive(true);
                            Text_objekt.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        Hintergrund.gameObject.SetActive(true);
                        Headline.gameObject.SetActive(true);
                        Text_objekt.gameObject.SetActive(true);
                    }


                    break;

                // Error results leave the panel as it was. After OnDisable that state is hidden,
                // so a failed request after re-enabling keeps the panel hidden.
                case UnityWebRequest.Result.ConnectionError:
                    break;
                case UnityWebRequest.Result.ProtocolError:
                    break;
                case UnityWebRequest.Result.DataProcessingError:
                    break;
            }
        }
    }


    void OnDisable()
    {
        Hintergrund.gameObject.SetActive(false);
        Headline.gameObject.SetActive(false);
        Text_objekt.gameObject.SetActive(false);

    }
}
