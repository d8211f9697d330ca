using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Pause overlay. Each time it is shown, it greys out the buttons that cannot be used; the text
/// colour is the only state it sets.
/// </summary>
public class PauseHUD : MonoBehaviour
{
    public GameObject SchriftAuftragBeenden, SchriftLeaveLobby;
    public GameObject PausenMenu_Button_1, PausenMenu_Button_2, PausenMenu_Button_3, PausenMenu_Button_4, PausenMenu_Button_5, PausenMenu_Button_6, PausenMenu_Button_7, PausenMenu_Einblendungen_Sonstiges;

    public Text spracherkennung_result_Text;

    private void OnEnable()
    {
        //Spracherkennung anzeige soll erstmal leer bleiben
        spracherkennung_result_Text.text = "";
        //im Lageraumschneider- Szene wird die Geistbeendigung nicht im Pausemenu angezeigt
        if (!SceneManager.GetActiveScene().name.Contains("Menu"))
        {
            //wenn der Geist im JagdModus ist, dann wird der Knopf grau, ansonsten weiß
            if (GameObject.FindGameObjectWithTag("Geist").transform.GetComponent<Geist>().JagdModus)
            {
                if (SchriftAuftragBeenden.transform.GetComponent<Text>().color == Color.white)
                {
                    SchriftAuftragBeenden.transform.GetComponent<Text>().color = Color.gray;
                }
            }
            else
            {
                if (SchriftAuftragBeenden.transform.GetComponent<Text>().color != Color.white)
                {
                    SchriftAuftragBeenden.transform.GetComponent<Text>().color = Color.white;
                }
            }
        }
        //sobald wir in einer sicheren Menu informationen Szene sind ist der Auftrag Beenden Knopf deaktiviert
        else
        {
            if (SchriftAuftragBeenden.transform.GetComponent<Text>().color == Color.white)
            {
                SchriftAuftragBeenden.transform.GetComponent<Text>().color = Color.gray;
            }
        }


        //wenn ein Geisterjäger in der One to one (Offline) Lobby  ist, dann wird der Knopf grau, ansonsten weiß
        if (Photon.Pun.PhotonNetwork.OfflineMode)
        {
            if (SchriftLeaveLobby.transform.GetComponent<Text>().color != Color.gray)
            {
                SchriftLeaveLobby.transform.GetComponent<Text>().color = Color.gray;
            }
        }
        else
        {
            if (SchriftLeaveLobby.transform.GetComponent<Text>().color != Color.white)
            {
                SchriftLeaveLobby.transform.GetComponent<Text>().color = Color.white;
            }
        }


        // MetaEvents is optional; events are checked only when an object with that name exists.
        if (GameObject.Find("MetaEvents"))
        {
            GameObject.Find("MetaEvents").transform.GetComponent<MetaEvents>().CheckForEvents();
        }
    }

    private void Awake()
    {
        // The parent must carry a Pause component. Awake runs before OnEnable, so the parent knows
        // this child from the first time it is shown.
        transform.parent.GetComponent<Pause>().PauseChild = gameObject;
    }
}
