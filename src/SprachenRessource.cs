/*
 * Downloads a localization table from a web server when the object awakes. If the response body is
 * not empty, it saves it as LocalizationText.xml in the StreamingAssets folder under
 * Application.dataPath, overwriting any earlier file.
 */
using UnityEngine; 
using UnityEngine.Networking;  //Neu für WebAPI-Interface
using System.Collections; 
using Mono.Data.Sqlite; 
using System.IO; 
using TMPro; 

public class SprachenRessource : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void Awake()
    {
        // The download starts in Awake, but the request spans frames, so other scripts may read
        // the file before it is written.
        StartCoroutine(DownloadLNG());
    }

    public IEnumerator DownloadLNG()
    {
        string ConnectToLinkString = "https://game-server.example/LNG/PrintLNG.php"; //Webserver!

        using (UnityWebRequest www = UnityWebRequest.Get(ConnectToLinkString))
        {
            yield return www.SendWebRequest();

            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("DownloadLNG: Webseite erreicht!");
                // An empty body counts as an empty table and leaves any existing file untouched.
                if(www.downloadHandler.text == "")
                {
                    Debug.Log("DownloadLNG: Tabelle ist leer!");
                }
                else
                {
                    Debug.Log("DownloadLNG: Tabelle ist nicht leer, beginne Download!");
                    string Zielpfad = Path.Combine(Application.dataPath, "StreamingAssets//LocalizationText.xml");
                    File.WriteAllText(Zielpfad, www.downloadHandler.text);
                    Debug.Log("SprachenRessource: DownloadLNG gespeichert unter: " + Zielpfad);
                }
            }
        }
    }
}
