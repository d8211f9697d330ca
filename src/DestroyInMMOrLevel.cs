/*
 * In the two main menu scenes, or in any scene whose name contains "Haus", lowers this object's
 * AudioSource volume by 0.0025 per frame and destroys the object once the volume reads zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyInMMOrLevel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MainMenuAfterStart" || SceneManager.GetActiveScene().name.Contains("Haus"))
        {
            if (transform.GetComponent<AudioSource>().volume != 0)
            {
                VolumeSenken();
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    private void VolumeSenken()
    {
        // Starting from full volume 1.0, the fade takes about 400 frames.
        transform.GetComponent<AudioSource>().volume = transform.GetComponent<AudioSource>().volume - 0.0025f;
    }
}
