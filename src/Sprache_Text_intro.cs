/*
 * Sets the font of one intro-scene label and starts translation of its fixed English text, which
 * is chosen by the GameObject's name. Start reads the language name and code from DataToSave, then
 * takes one of two paths set by TMProBool: a TextMeshPro label with a TMP font asset, or a legacy
 * UI Text with a Font. On either path the text and the label's component go to a coroutine on the
 * deepl_integration component of the same object.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

// Änderung des Textes auf der intro Szene

public class Sprache_Text_intro : MonoBehaviour
{
    /// <summary>
    /// Both are overwritten in Start with the values DataToSave returns, so values set in the
    /// Inspector do not last into play.
    /// </summary>
    public string Sprache, SprachKürzel; // neuer public Speicherplatz: Sprache
    /// <summary>
    /// Chooses the path in Start: true needs a TextMeshPro component, false a UI Text component on
    /// this object. It is read only once, in Start.
    /// </summary>
    public bool TMProBool;

    /// <summary>
    /// Start assigns the Cyrillic font or font asset on both paths, before any translation starts.
    /// </summary>
    public Font Font_Latin, Font_Cyrillic;
    public TMP_FontAsset TMP_Font_Latin, TMP_Font_Cyrillic;

    public GameObject SpracheOBJ;
    /// <summary>
    /// Both are filled in Start from this object's own components, replacing any reference set in
    /// the Inspector.
    /// </summary>
    public Text text;
    public TextMeshPro TMPro_Text;

    // Start is called before the first frame update
    void Start()
    {
        Sprache = (DataToSave.GetLangBeforeSetup());
        SprachKürzel = (DataToSave.GetLangBeforeSetupKürzel());

        if (TMProBool == true)
        {
            TMPro_Text = transform.GetComponent<TextMeshPro>();
            TMPro_Text.font = TMP_Font_Cyrillic;
            // Passes the mode on to deepl_integration before any coroutine starts. Without that
            // component on this object, this line throws a NullReferenceException.
            transform.GetComponent<deepl_integration>().TMProBool = true;

            // Names are compared exactly, with case and spaces included. A label whose name
            // matches none of the checks keeps its text and only gets the new font.
            if (gameObject.name == "GameBy")
            {
                //Änderung im Text
                string Text_1 = "A Game by Lantern Gate Studios";

                // The coroutine runs on this MonoBehaviour, so it stops if this object is disabled
                // or destroyed before it finishes.
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMPro(Text_1, transform.GetComponent<TextMeshPro>(), true));
            }
            if (gameObject.name == "Skip")
            {
                string Text_2 = "press [ESC] to skip";

                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringTMPro(Text_2, transform.GetComponent<TextMeshPro>(), true));
            }
        }
        else
        {
            text = transform.GetComponent<Text>();
            text.font = Font_Cyrillic;

            // The checks are separate ifs, but every name differs, so at most one matches per
            // object.
            if (gameObject.name == "LegalText")
            {
                //Änderung im Text
                string desc1 = "© 2020-2022 Lantern Gate Studios OHG. Developed by Lantern Gate Studios. All the people who contributed to the game are mentioned in the game. This includes our community, of course. Unfortunately, we can't mention every single one, but we want to thank each and every one of you!"
                  + "\n"
                  + " \nAll rights reserved." + "The game is based on mythological and spiritual legends and stories. The rest is freely invented. Please do not desecrate graves.";

                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "supportedby")
            {
                //Änderung im Text
                string desc1 = "kindly supported by";
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "additionalsfx")
            {
                //Änderung im Text
                string desc1 = "Additional sound effects from zapsplat.com";
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "voice actors Überschrift")
            {
                //Änderung im Text
                string desc1 = "voice actors";
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "intromusicby")
            {
                //Änderung im Text
                string desc1 = "Intro-Music by Alex Example";
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "voice actors Jobs")
            {
                //Änderung im Text
                string desc1 = "(German and English Creatures)" + "\n(German and English Creatures)" + "\n(Russian Creatures)" + "\n(Russian Creatures)" + "\n(Spanish Creatures)" + "\n(Spanish Creatures)";
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "MikroText")
            {
                //Änderung im Text
                string desc1 = "This game requires access to your microphone.\n\nPlease make sure that you have set your microphone as the default input in Windows before starting the game.";
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }

            if (gameObject.name == "WarnungEpi")
            {
                string desc1 = "Please note that the game uses flickering lights and images.\nThis may cause epileptic seizures in some players. Quit the game immediately if you are not feeling well."; //Änderung im Text
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "BewerteUnsHeadline")
            {
                string desc1 = "You like our game?"; //Änderung im Text
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }
            if (gameObject.name == "BewerteUnsTxT")
            {
                string desc1 = "Rate us on Steam so that more players can get to know our game.\nThanks a lot!"; //Änderung im Text
                StartCoroutine(transform.GetComponent<deepl_integration>().TranslateStringIntro(desc1, transform.GetComponent<Text>()));
            }

        }
    }
}
