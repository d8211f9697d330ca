using UnityEngine;

/// <summary>
/// On the hover label prefab of HoverTextSchrift. A label its player no longer holds as AktuellerText
/// (a newer label replaced it, or the player is gone), or held while the player looks at nothing, is
/// destroyed after Zeit seconds.
/// </summary>
public class HoverTextDestNachZeit : MonoBehaviour
{
    public GameObject DieserSpieler;
    // Set last by CreateSchrift, once the label is placed; until then nothing is checked.
    public GameObject SpielerHover;
    public float Zeit = 0.5f;

    void Update()
    {
        if (DieserSpieler == null
            || (SpielerHover != null && (DieserSpieler.transform.GetComponent<HoverTextSchrift>().AktuellerText != gameObject
                || DieserSpieler.transform.GetComponent<HoverTextSchrift>().AngesehenesObj == null)))
        {
            Zeit = Zeit - Time.deltaTime;
            if (Zeit <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
