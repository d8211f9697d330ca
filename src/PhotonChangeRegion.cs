/*
 * Lets the player see and change the Photon cloud region from a UI dropdown. Start fills the
 * region name list. OnEnable converts the current PhotonNetwork.CloudRegion code into a display
 * name, shows it and selects it in the dropdown. When the player picks an entry,
 * NeueRegionEingegeben looks up the name and NeueRegionAnpassen checks its short code against the
 * current region. If they differ, it disconnects, sets the fixed region and starts a coroutine.
 * That coroutine reconnects once the disconnect has finished and then asks the lobby object to
 * change room.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class PhotonChangeRegion : MonoBehaviour
{

    public Dropdown dropdown;
    /// <summary>
    /// Display names of the regions; a dropdown index is used directly as an index into this list,
    /// so the dropdown's option order must match the order of this list.
    /// </summary>
    public List<string> regions;
    public string AktuelleRegionLang;
    public string NeueRegion;

    public GameObject PhotonLobbyObj;
    public GameObject DeineRegionText;

    void Start()
    {
        // Appends the names, so entries already set in the inspector stay ahead of them; IndexOf
        // then returns the first matching position.
        regions.Add("Asia");
        regions.Add("Australia");
        regions.Add("Canada, East");
        regions.Add("Chinese Mainland");
        regions.Add("Europe");
        regions.Add("India");
        regions.Add("Japan");
        regions.Add("Russia");
        regions.Add("Russia, East");
        regions.Add("South Africa");
        regions.Add("South America");
        regions.Add("South Korea");
        regions.Add("Turkey");
        regions.Add("USA, East");
        regions.Add("USA, West");
    }

    /// <summary>
    /// Maps a short region code to its display name, writes it to the region text and selects the
    /// matching dropdown entry; the ifs are independent, so at most one of them matches a given
    /// code.
    /// </summary>
    void RegionImDropdownZuordnen(string aktuelleRegion)
    {

        if (aktuelleRegion == "asia" || aktuelleRegion == "asia/*")
        {
            AktuelleRegionLang = "Asia";
        }

        if (aktuelleRegion == "au" || aktuelleRegion == "au/*")
        {
            AktuelleRegionLang = "Australia";
        }

        if (aktuelleRegion == "cae" || aktuelleRegion == "cae/*")
        {
            AktuelleRegionLang = "Canada, East";
        }

        if (aktuelleRegion == "cn" || aktuelleRegion == "cn/*")
        {
            AktuelleRegionLang = "Chinese Mainland";
        }

        if (aktuelleRegion == "eu" || aktuelleRegion == "eu/*")
        {
            AktuelleRegionLang = "Europe";
        }

        if (aktuelleRegion == "in" || aktuelleRegion == "in/*")
        {
            AktuelleRegionLang = "India";
        }

        if (aktuelleRegion == "jp" || aktuelleRegion == "jp/*")
        {
            AktuelleRegionLang = "Japan";
        }

        if (aktuelleRegion == "ru" || aktuelleRegion == "ru/*")
        {
            AktuelleRegionLang = "Russia";
        }

        if (aktuelleRegion == "rue" || aktuelleRegion == "rue/*")
        {
            AktuelleRegionLang = "Russia, East";
        }

        if (aktuelleRegion == "za" || aktuelleRegion == "za/*")
        {
            AktuelleRegionLang = "South Africa";
        }

        if (aktuelleRegion == "sa" || aktuelleRegion == "sa/*")
        {
            AktuelleRegionLang = "South America";
        }

        if (aktuelleRegion == "kr" || aktuelleRegion == "kr/*")
        {
            AktuelleRegionLang = "South Korea";
        }

        if (aktuelleRegion == "tr" || aktuelleRegion == "tr/*")
        {
            AktuelleRegionLang = "Turkey";
        }

        if (aktuelleRegion == "us" || aktuelleRegion == "us/*")
        {
            AktuelleRegionLang = "USA, East";
        }

        if (aktuelleRegion == "usw" || aktuelleRegion == "usw/*")
        {
            AktuelleRegionLang = "USA, West";
        }

        // An unknown code changes nothing above, so the text shows whatever AktuelleRegionLang
        // held before (for example "eu" followed by an unknown code keeps "Europe").
        DeineRegionText.transform.GetComponent<Text>().text = AktuelleRegionLang;

        // The dropdown is only moved when the name exists in regions; on the first enable this
        // list may still be empty, and WarteFrameDann retries later.
        if (regions.IndexOf(AktuelleRegionLang) != -1)
        {
            int i = regions.IndexOf(AktuelleRegionLang);
            dropdown.value = i;
        }
    }

    /// <summary>
    /// Converts a display name back to its plain short code; an empty string, null or any name not
    /// listed returns null.
    /// </summary>
    public string ReturnRegionShort(string RegionLong)
    {
        if (RegionLong != "")
        {
            if (RegionLong == "Asia")
            {
                return "asia";
            }
            if (RegionLong == "Australia")
            {
                return "au";
            }
            if (RegionLong == "Canada, East")
            {
                return "cae";
            }
            if (RegionLong == "Chinese Mainland")
            {
                return "cn";
            }
            if (RegionLong == "Europe")
            {
                return "eu";
            }
            if (RegionLong == "India")
            {
                return "in";
            }
            if (RegionLong == "Japan")
            {
                return "jp";
            }
            if (RegionLong == "Russia")
            {
                return "ru";
            }
            if (RegionLong == "Russia, East")
            {
                return "rue";
            }
            if (RegionLong == "South Africa")
            {
                return "za";
            }
            if (RegionLong == "South America")
            {
                return "sa";
            }
            if (RegionLong == "South Korea")
            {
                return "kr";
            }
            if (RegionLong == "Turkey")
            {
                return "tr";
            }
            if (RegionLong == "USA, East")
            {
                return "us";
            }
            if (RegionLong == "USA, West")
            {
                return "usw";
            }
        }
        return null;
    }

    public string ReturnRegionShortStar(string RegionLong)
    {
        if (RegionLong != "")
        {
            if (RegionLong == "Asia")
            {
                return "asia/*";
            }
            if (RegionLong == "Australia")
            {
                return "au/*";
            }
            if (RegionLong == "Canada, East")
            {
                return "cae/*";
            }
            if (RegionLong == "Chinese Mainland")
            {
                return "cn/*";
            }
            if (RegionLong == "Europe")
            {
                return "eu/*";
            }
            if (RegionLong == "India")
            {
                return "in/*";
            }
            if (RegionLong == "Japan")
            {
                return "jp/*";
            }
            if (RegionLong == "Russia")
            {
                return "ru/*";
            }
            if (RegionLong == "Russia, East")
            {
                return "rue/*";
            }
            if (RegionLong == "South Africa")
            {
                return "za/*";
            }
            if (RegionLong == "South America")
            {
                return "sa/*";
            }
            if (RegionLong == "South Korea")
            {
                return "kr/*";
            }
            if (RegionLong == "Turkey")
            {
                return "tr/*";
            }
            if (RegionLong == "USA, East")
            {
                return "us/*";
            }
            if (RegionLong == "USA, West")
            {
                return "usw/*";
            }
        }
        return null;
    }

    /// <summary>
    /// Called when the dropdown selection changes; the selected index picks the name from regions
    /// and stores it in NeueRegion before applying it.
    /// </summary>
    public void NeueRegionEingegeben()
    {
        if (dropdown.value != -1)
        {
            NeueRegion = regions[dropdown.value];
            NeueRegionAnpassen(NeueRegion);
        }
    }

    /// <summary>
    /// Works on the field NeueRegion rather than on the parameter, so NeueRegion must be set before
    /// calling.
    /// </summary>
    public void NeueRegionAnpassen(string NeueRegionString)
    {
        if (regions.IndexOf(NeueRegion) != -1)
        {
            int i = regions.IndexOf(NeueRegion);
            dropdown.value = i;

            // Switches only when the current region matches neither form of the chosen code, so
            // reselecting the current region causes no reconnect.
            if (PhotonNetwork.CloudRegion != ReturnRegionShort(NeueRegion) && PhotonNetwork.CloudRegion != ReturnRegionShortStar(NeueRegion))
            {
                string regionShort = ReturnRegionShort(NeueRegion);
                // The fixed region is set after Disconnect and the reconnect waits in a coroutine,
                // so the new connection starts only after the old one has closed.
                PhotonNetwork.Disconnect();
                PhotonNetwork.PhotonServerSettings.AppSettings.FixedRegion = regionShort;
                StartCoroutine(NachTrennungVerbinden(regionShort));
            }
        }
    }

    /// <summary>
    /// Polls each frame until PhotonNetwork.IsConnected is false, then connects to the chosen
    /// region and calls ChangeRoom on the lobby object.
    /// </summary>
    private IEnumerator NachTrennungVerbinden(string regionShort)
    {
        yield return new WaitUntil(() => !PhotonNetwork.IsConnected);
        PhotonNetwork.ConnectToRegion(regionShort);
        PhotonLobbyObj.transform.GetComponent<PhotonLobby>().ChangeRoom();
    }

    

    /// <summary>
    /// OnEnable runs before Start on the first enable, so regions may still be empty then; waiting
    /// until the end of the frame lets Start fill the list before the dropdown is selected again.
    /// </summary>
    public IEnumerator WarteFrameDann()
    {
        yield return new WaitForEndOfFrame();
        if (regions.IndexOf(AktuelleRegionLang) != -1)
        {
            int i = regions.IndexOf(AktuelleRegionLang);
            dropdown.value = i;
        }
    }

    /// <summary>
    /// Falls back to a Dropdown on this object and to the object named "PhotonNetzwerk" when the
    /// fields were not set in the inspector.
    /// </summary>
    private void OnEnable()
    {
        if (dropdown == null)
        {
            dropdown = transform.GetComponent<Dropdown>();
        }
        if (PhotonLobbyObj == null)
        {
            PhotonLobbyObj = GameObject.Find("PhotonNetzwerk");
        }
        RegionImDropdownZuordnen(PhotonNetwork.CloudRegion);
        StartCoroutine(WarteFrameDann());
    }



}
