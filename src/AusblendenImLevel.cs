/*
 * Each frame, shows the first child and enables any BoxCollider while the active scene is
 * MainMenu, Loading or MainMenuAfterStart. In every other scene it hides the child and disables
 * the collider. Each write is guarded by a check of the current state, so nothing changes while
 * the scene stays the same. The object needs at least one child; the BoxCollider is optional.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AusblendenImLevel : MonoBehaviour
{
    void Update()
    {
        // The nested name checks reach the hide branch only when all three names differ. The three
        // else branches below all do the same show step.
        if (SceneManager.GetActiveScene().name != "MainMenu")
        {
            if (SceneManager.GetActiveScene().name != "Loading")
            {
                if (SceneManager.GetActiveScene().name != "MainMenuAfterStart")
                {
                    if (transform.GetChild(0).gameObject.activeSelf)
                    {
                        transform.GetChild(0).gameObject.SetActive(false);
                    }

                    // A missing BoxCollider is skipped, so only the child's visibility changes.
                    if (transform.GetComponent<BoxCollider>() != null)
                    {
                        if (transform.GetComponent<BoxCollider>().enabled)
                        {
                            transform.GetComponent<BoxCollider>().enabled = false;
                        }
                    }
                }
                else
                {
                    // Reached in MainMenuAfterStart.
                    if (!transform.GetChild(0).gameObject.activeSelf)
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                    }

                    if (transform.GetComponent<BoxCollider>() != null)
                    {
                        if (!transform.GetComponent<BoxCollider>().enabled)
                        {
                            transform.GetComponent<BoxCollider>().enabled = true;
                        }
                    }
                }
            }
            else
            {
                // Reached in Loading.
                if (!transform.GetChild(0).gameObject.activeSelf)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }

                if (transform.GetComponent<BoxCollider>() != null)
                {
                    if (!transform.GetComponent<BoxCollider>().enabled)
                    {
                        transform.GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }
        }
        else
        {
            // Reached in MainMenu.
            if (!transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }

            if (transform.GetComponent<BoxCollider>() != null)
            {
                if (!transform.GetComponent<BoxCollider>().enabled)
                {
                    transform.GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
    }
}
