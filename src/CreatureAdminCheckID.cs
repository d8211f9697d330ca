/*
 * Shows or hides this object's first child depending on whether the current Steam user's ID is in
 * an allow list. Start hides the child and adds the two inspector-set IDs to the list, skipping
 * any left at the default value. Update flips Toggle on Space while ToggleBar is set, and calls
 * CheckCheck every 60th frame, so visibility catches up within that interval. With ToggleBar set,
 * the child can show only while Toggle is true; otherwise the ID check alone decides.
 */
using Steamworks;
using System.Collections.Generic;
using UnityEngine;


public class CreatureAdminCheckID : MonoBehaviour
{
    public List<CSteamID> ErlaubteSteamIDs;
    public CSteamID ID_Renmero;
    public CSteamID ID_Fensabex;

    public bool ToggleBar;
    public bool Toggle;

    void Start()
    {
        ChildAnAus(false);
        // A default-constructed CSteamID counts as unset and is kept out of the list.
        if (ID_Renmero != new CSteamID())
        {
            ErlaubteSteamIDs.Add(ID_Renmero);
        }
        if (ID_Fensabex != new CSteamID())
        {
            ErlaubteSteamIDs.Add(ID_Fensabex);
        }
    }

    /// <summary>
    /// SetActive is called only when the state actually differs. GetChild(0) requires at least one
    /// child.
    /// </summary>
    public void ChildAnAus(bool BOOL)
    {
        if (BOOL)
        {
            if (!transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// SteamAPI.Init runs on every check. If it fails, the child is always hidden.
    /// </summary>
    public void CheckCheck()
    {
        if (ToggleBar)
        {
            if (Toggle)
            {
                if (SteamAPI.Init())
                {
                    if (ErlaubteSteamIDs.Contains(SteamUser.GetSteamID()))
                    {
                        ChildAnAus(true);
                    }
                    else
                    {
                        ChildAnAus(false);
                    }
                }
                else
                {
                    ChildAnAus(false);
                }
            }
            else
            {
                // With the toggle off, both branches hide the child, so the Init result does not
                // change the outcome.
                if (SteamAPI.Init())
                {
                    ChildAnAus(false);
                }
                else
                {
                    ChildAnAus(false);
                }
            }
        }
        else
        {
            if (SteamAPI.Init())
            {
                if (ErlaubteSteamIDs.Contains(SteamUser.GetSteamID()))
                {
                    ChildAnAus(true);
                }
                else
                {
                    ChildAnAus(false);
                }
            }
            else
            {
                ChildAnAus(false);
            }
        }


        
    }

    private void Update()
    {
        // The Space key is read every frame, since GetKeyDown holds for one frame only.
        if (ToggleBar && Input.GetKeyDown(KeyCode.Space))
        {
            Toggle = !Toggle;
        }

        // At 60 frames per second, this checks about once a second.
        if (Time.frameCount % 60 == 0)
        {
            CheckCheck();
        }
    }
}
