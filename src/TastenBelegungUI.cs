/*
 * Lets the player rebind one control from a settings button, with this script on the button's Text
 * child and the parent's name choosing which binding in Steuerung.GM it shows. StartAssignment
 * runs AssignKey, which sets waitingForKey and waits in WaitForKey until OnGUI has caught a key or
 * a non-left mouse button in newKey. AssignKey then writes that code into the chosen binding and
 * stores it with DataToSave. Meanwhile Update tints the button red while waiting and white
 * otherwise, and rewrites the label whenever it differs from the current binding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TastenBelegungUI : MonoBehaviour
{

    /// <summary>
    /// Must match one of the button names tested below exactly; with any other name the label is
    /// never written.
    /// </summary>
    public string ParentName;

    private Event keyEvent;
    /// <summary>
    /// The last captured code, read by AssignKey once WaitForKey returns.
    /// </summary>
    private KeyCode newKey;
    private Button b;

    /// <summary>
    /// Setting this to false from outside ends WaitForKey, and AssignKey then uses whatever newKey
    /// held before.
    /// </summary>
    public bool waitingForKey;

    /// <summary>
    /// Erkannt tracks whether KeyErkannt or MausErkannt is set; see Update.
    /// </summary>
    private bool Erkannt;
    private bool KeyErkannt;
    private bool MausErkannt;



    // Start is called before the first frame update
    void Start()
    {
        // The parent must have a Button, because Update reads and writes b's colours every frame.
        ParentName = transform.parent.gameObject.name;
        b = transform.parent.transform.GetComponent<Button>();
        UpdateButtonText();
    }

    public void OnGUI()
    {
        // The last GUI event seen here; a key or mouse button ends the wait in WaitForKey.
        keyEvent = Event.current;


        if (waitingForKey)
        {

            // isKey is true for both key-down and key-up events, so the first key event reaching
            // OnGUI while waiting ends the wait.
            if (keyEvent.isKey)
            {
                newKey = keyEvent.keyCode;
                waitingForKey = false;
                UpdateButtonText();
            }

            if (keyEvent.isMouse)
            {
                // Button 0, the left button, is ignored and the wait goes on. Other buttons become
                // a KeyCode name, e.g. index 1 gives "Mouse1" and KeyCode.Mouse1. Enum.Parse
                // throws if no KeyCode has the built name.
                if (keyEvent.button.ToString() != "0")
                {
                    KeyCode mausButton = (KeyCode)System.Enum.Parse(typeof(KeyCode), "Mouse" + keyEvent.button.ToString());

                    newKey = mausButton;
                    waitingForKey = false;
                }
                UpdateButtonText();
            }



        }


    }

    private void Update()
    {

        // Erkannt ends up equal to (KeyErkannt || MausErkannt); nothing else in this file reads
        // it.
        if (KeyErkannt || MausErkannt)
        {
            if (!Erkannt)
            {
                Erkannt = true;
            }
        }
        else
        {
            if (!KeyErkannt && !MausErkannt && Erkannt)
            {
                Erkannt = false;
            }
        }




        if (waitingForKey)
        {

            // ColorBlock is a struct, so a copy is changed and assigned back, which is what makes
            // the Button take the new colours. The inequality test limits the write to frames
            // where the colours differ.
            if (b.colors.normalColor != Color.red || b.colors.highlightedColor != Color.red || b.colors.pressedColor != Color.red || b.colors.selectedColor != Color.red)
            {
                ColorBlock colorVar = b.colors;
                colorVar.normalColor = Color.red;
                colorVar.highlightedColor = Color.red;
                colorVar.pressedColor = Color.red;
                colorVar.selectedColor = Color.red;
                b.colors = colorVar;

            }



        }
        else
        {
            if (b.colors.normalColor != Color.white || b.colors.highlightedColor != Color.white || b.colors.pressedColor != Color.white || b.colors.selectedColor != Color.white)
            {
                ColorBlock colorVar = b.colors;
                colorVar.normalColor = Color.white;
                colorVar.highlightedColor = Color.white;
                colorVar.pressedColor = Color.white;
                colorVar.selectedColor = Color.white;
                b.colors = colorVar;
            }
        }




        // Each frame a label that no longer matches its binding is rewritten. "PushToTalk Button"
        // has no check here, so its label changes only through direct UpdateButtonText calls.
        if (ParentName == "Vorwärts Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Forward.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Rückwärts Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Backward.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Links Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Left.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Rechts Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Right.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Sprinten Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Run.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Taschenlampe Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Flashlight.ToString())
            {
                UpdateButtonText();
            }
        }


        if (ParentName == "FallenLassen Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.DropObject.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Jounral Open Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.JournalOpen.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "Objekt Verwenden Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.UseObject.ToString())
            {
                UpdateButtonText();
            }
        }


        if (ParentName == "Tanzen Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.Dance.ToString())
            {
                UpdateButtonText();
            }
        }

        if (ParentName == "CashDrop Button")
        {
            if (this.transform.GetComponent<Text>().text != Steuerung.GM.DropCash.ToString())
            {
                UpdateButtonText();
            }
        }

    }



    /// <summary>
    /// keyName must be one of the case labels in AssignKey, such as "forward" or "pushtotalk".
    /// </summary>
    public void StartAssignment(string keyName)
    {
        StartCoroutine(AssignKey(keyName));
    }




    public IEnumerator AssignKey(string KeyName)
    {
        waitingForKey = true;

        // Yielding the nested enumerator makes AssignKey resume only after WaitForKey finishes,
        // that is, once OnGUI has cleared waitingForKey.
        yield return WaitForKey();

        // An id with no case still waits for a key, but the captured code is discarded. Storage
        // keys do not always follow the id: "useObject" is saved as "rightClick" and "dropcash" as
        // "CashDrop", so changing a string here changes where the value is stored.
        switch (KeyName)
        {
            case "forward":
                Steuerung.GM.Forward = newKey;
                DataToSave.Save("forwardKey", Steuerung.GM.Forward.ToString());
                UpdateButtonText();
                break;
            case "backward":
                Steuerung.GM.Backward = newKey;
                DataToSave.Save("backwardKey", Steuerung.GM.Backward.ToString());
                UpdateButtonText();
                break;
            case "left":
                Steuerung.GM.Left = newKey;
                DataToSave.Save("leftKey", Steuerung.GM.Left.ToString());
                UpdateButtonText();
                break;
            case "right":
                Steuerung.GM.Right = newKey;
                DataToSave.Save("rightKey", Steuerung.GM.Right.ToString());
                UpdateButtonText();
                break;
            case "run":
                Steuerung.GM.Run = newKey;
                DataToSave.Save("runKey", Steuerung.GM.Run.ToString());
                UpdateButtonText();
                break;
            case "flashlight":
                Steuerung.GM.Flashlight= newKey;
                DataToSave.Save("flashKey", Steuerung.GM.Flashlight.ToString());
                UpdateButtonText();
                break;
            case "dropObject":
                Steuerung.GM.DropObject = newKey;
                DataToSave.Save("dropKey", Steuerung.GM.DropObject.ToString());
                UpdateButtonText();
                break;
            case "journalOpen":
                Steuerung.GM.JournalOpen = newKey;
                DataToSave.Save("journalKey", Steuerung.GM.JournalOpen.ToString());
                UpdateButtonText();
                break;
            case "useObject":
                Steuerung.GM.UseObject = newKey;
                DataToSave.Save("rightClick", Steuerung.GM.UseObject.ToString());
                UpdateButtonText();
                break;
            case "dance":
                Steuerung.GM.Dance = newKey;
                DataToSave.Save("danceKey", Steuerung.GM.Dance.ToString());
                UpdateButtonText();
                break;
            case "dropcash":
                Steuerung.GM.DropCash = newKey;
                DataToSave.Save("CashDrop", Steuerung.GM.DropCash.ToString());
                UpdateButtonText();
                break;
            case "pushtotalk":
                Steuerung.GM.PushToTalk = newKey;
                DataToSave.Save("PushToTalkKey", Steuerung.GM.PushToTalk.ToString());
                UpdateButtonText();
                break;
        }



        // Refreshes the label for ids without a case too.
        UpdateButtonText();


        yield return null;
    }

    /// <summary>
    /// Waits until OnGUI has taken a key or mouse button (waitingForKey cleared). The binding is then
    /// whatever newKey holds at that moment.
    /// </summary>
    public IEnumerator WaitForKey()
    {
        // mit yield return pausiert man schon mittendrin in IEnumerator, also wird hier gewartet bis Key gedrückt wurde
        while (waitingForKey)
        {
            yield return null;
        }
    }





    /// <summary>
    /// Writes the KeyCode name of the binding chosen by ParentName, so KeyCode.LeftShift shows as
    /// "LeftShift". The names are distinct, so at most one branch applies.
    /// </summary>
    public void UpdateButtonText()
    {
        if (ParentName == "Vorwärts Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Forward.ToString();
        }

        if (ParentName == "Rückwärts Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Backward.ToString();
        }

        if (ParentName == "Links Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Left.ToString();
        }

        if (ParentName == "Rechts Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Right.ToString();
        }

        if (ParentName == "Sprinten Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Run.ToString();
        }

        if (ParentName == "Taschenlampe Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Flashlight.ToString();
        }

        if (ParentName == "FallenLassen Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.DropObject.ToString();
        }

        if (ParentName == "Jounral Open Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.JournalOpen.ToString();
        }

        if (ParentName == "Objekt Verwenden Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.UseObject.ToString();
        }


        if (ParentName == "Tanzen Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.Dance.ToString();
        }

        if (ParentName == "CashDrop Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.DropCash.ToString();
        }

        if (ParentName == "PushToTalk Button")
        {
            this.transform.GetComponent<Text>().text = Steuerung.GM.PushToTalk.ToString();
        }
    }

}
