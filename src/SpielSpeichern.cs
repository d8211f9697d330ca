/*
 * Saves once each time the active scene changes to a scene other than MainMenu. It first finds the
 * pause menu through the PhotonLobby on the PhotonNetzwerk object, then compares scene names on
 * later frames.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpielSpeichern : MonoBehaviour
{
    public string SzeneGespeichert;
    public GameObject PauseObj;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(PauseObj == null)
        {
            PauseObj = GameObject.Find("PhotonNetzwerk").transform.GetComponent<PhotonLobby>().PausenMenu.gameObject;
        }
        else
        {
            if (SceneManager.GetActiveScene().name != "MainMenu")
            {
                // MainMenu is never recorded, so going A to MainMenu and back to A does not save
                // again, while A to B does.
                if (SzeneGespeichert != SceneManager.GetActiveScene().name)
                {
                    SzeneGespeichert = SceneManager.GetActiveScene().name;

                    PauseObj.transform.GetComponent<Pause>().NurSpeichern();
                }
            }

        }


    }
}
