/*
 * Keeps the mouse cursor visible while this object is enabled and can disable the Klick component
 * on the player object during that time. OnEnable and Update both show the cursor and disable
 * Klick, and OnDisable re-enables Klick. The Klick handling runs only when the flag is set and
 * SpielerObj is assigned.
 */
using UnityEngine;

public class CursorEinblendenWennAusgeblendet : MonoBehaviour
{
    public bool KlickScriptImSpielerDeaktivieren;
    public GameObject SpielerObj;

    private void OnEnable()
    {
        if (!Cursor.visible)
        {
            Cursor.visible = true;
        }
        KlickDeaktivieren();
    }
    private void KlickDeaktivieren()
    {

            if (KlickScriptImSpielerDeaktivieren && SpielerObj != null)
            {
                if (SpielerObj.transform.GetComponent<Klick>().enabled)
                {
                    SpielerObj.transform.GetComponent<Klick>().enabled = false;
                }
            }

    }
    private void OnDisable()
    {
        if (KlickScriptImSpielerDeaktivieren && SpielerObj != null)
        {
            if (!SpielerObj.transform.GetComponent<Klick>().enabled)
            {
                SpielerObj.transform.GetComponent<Klick>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Repeating this every frame undoes, within a frame, any hiding of the cursor or re-enabling
    /// of Klick by other code.
    /// </summary>
    void Update()
    {
        if (!Cursor.visible)
        {
            Cursor.visible = true;
        }
        KlickDeaktivieren();
    }
}
