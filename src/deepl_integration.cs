/*
 * Keeps a text component, or named strings on other components of the same object, in the player's
 * chosen language. Update watches the language settings object and the source text, and when
 * either changes it starts TranslateX or, for meta events, three TranslateMetaEvents calls,
 * throttled by AnfrageAnServerGesendet and ServerCoolDown. Each translate routine builds a key
 * with Codiert, looks it up in the local resource or on the translation server, asks DeepL on a
 * miss, cuts the reply apart, stores the result in its target and starts EintragInDatenbank to
 * upload it. Update also applies fonts and minimum text sizes from the settings object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One instance sits on each object whose text is translated. Besides the Update-driven path for
/// its own text, it offers coroutines that take a source text plus a selector string naming which
/// field of a sibling component on the same object receives the translation.
/// </summary>
public class deepl_integration : MonoBehaviour
{
    /// <summary>
    /// Put into the query string of each DeepL request built in this class; each log line that
    /// prints such a URL first replaces the key with *** so it does not reach the log.
    /// </summary>
    private const string DeepLAuthKey = "YOUR_DEEPL_AUTH_KEY";

    /// <summary>
    /// Update reads it every frame; for ordinary objects an empty or null value blocks all
    /// requests, and with TranslateTextInComponent it is refreshed from the text currently shown.
    /// </summary>
    [TextArea]public string DE_Text; //Ort im Skript wo der Text geändert wird und mit Update angeschaut wird (Bei jeder Kreatur derselbe Text) //Der Text der übersetzt wird

    /// <summary>
    /// When set, Update ignores DE_Text and instead requires Wert_String_1, ZeitPunkt and EventName
    /// to be non-empty before it starts any request.
    /// </summary>
    public bool MetaEventsÜbersetzen; //Event Name, Zeitpunkt und Z 1 werden übersetzt. 
    /// <summary>
    /// Chooses which component TextComponentFinden caches and which one Update compares DE_Text
    /// with; the paragraph, reset and font handling at the end of Update work on the Text component
    /// only.
    /// </summary>
    public bool TMProBool;
    /// <summary>
    /// When set, Update copies any change of the shown text into DE_Text and resets Sprache_Buffer,
    /// so the new source is looked up on the next frame.
    /// </summary>
    public bool TranslateTextInComponent;

    public string ZuletzÜbersetzt; //nur zur Kontrolle brauchen wir diesen Text.

    /// <summary>
    /// When set, Update writes Übersetzung back into the Text component whenever the two differ,
    /// but only after a translation exists and Sprache_Buffer has caught up with the set language.
    /// </summary>
    public bool AbgleichTextUndÜbersetzungImUpdate;
    /// <summary>
    /// Raised by OnEnable and consumed by the first Update of an ordinary object, which resets
    /// Sprache_Buffer so each activation leads to a fresh lookup even without a language change.
    /// </summary>
    public bool NeedsToBeTranslated;
    public bool TranslateManually;
    /// <summary>
    /// Written by SetzeText; while it stays empty and the buffer already matches the language,
    /// Update resets the buffer each frame so the lookup keeps repeating after each cooldown.
    /// </summary>
    [TextArea]public string Übersetzung; //letztere Übersetzung, die im Spiel verwendet wird.
    /// <summary>
    /// Language code of the last text written by SetzeText, or set by
    /// PrüfeObAlleÜbersetzungenAngekommen for meta events. Update compares it with the settings'
    /// SprachKürzel to notice a translation that is missing or belongs to another language.
    /// </summary>
    public string ÜbersetzungSprache;


    /// <summary>
    /// Cached by TextComponentFinden or SetzeText. Update reads it without a null check when
    /// TMProBool is off or AbgleichTextUndÜbersetzungImUpdate is on; the font section at the end of
    /// Update runs only while it is non-null.
    /// </summary>
    public Text text; //das Text-Element, in dem der übersetzte Text im Spiel dargestellt wird
    public TextMeshPro text_TMPro; //das Text-Element, in dem der übersetzte Text im Spiel dargestellt wird

    /// <summary>
    /// Copied from the settings component's Sprache every frame, then compared with Sprache_Buffer
    /// to detect that the language was changed.
    /// </summary>
    public string SpracheEingestellt; //Sprache die eingestellt wurde. Daruf soll alles angepasst werden.
    /// <summary>
    /// "xxx" serves as a reset mark: any code that writes it makes the buffer differ from
    /// SpracheEingestellt, unless that is also "xxx", so the next Update starts a request.
    /// </summary>
    public string Sprache_Buffer; //Zwischenpuffer, um festzustellen, dass eine neue SPrache gesetzt wurde und mit ihr DeepL gefragt werden soll.

    /// <summary>
    /// Found by the name "Spracheinstellungen"; its spracheinstellungen component supplies the
    /// language name, the language code SprachKürzel, the nine fonts and the three minimum sizes.
    /// </summary>
    public GameObject SprachObj; //Spracheinstellungsobjekt


    /// <summary>
    /// Written by FrageBeiDeepL alone; the other DeepL routines keep their results in locals, so
    /// these four fields show the pieces of the last reply parsed by FrageBeiDeepL on this object.
    /// </summary>
    [TextArea]public string FinalerString;
    /// <summary>
    /// Locals with the same names in the Translate routines shadow these fields, so those routines
    /// leave the fields unchanged.
    /// </summary>
    public string ErsterTeil;
    public string ZwischenTeil;
    public string ZweiterTeil; //Übersetzung, die vom Server kommt, auseinandergenommen.


    /// <summary>
    /// Throttle flag. Update sets it when it starts a request and ServerCoolDown clears it one or
    /// two seconds later; OnEnable clears it too, so a re-enabled object may ask at once.
    /// </summary>
    public bool AnfrageAnServerGesendet;

    
    //Debug Zwecke
    public string Debug_String_Mit_Absatz;

    /// <summary>
    /// Set to true after a DeepL reply has been parsed by any routine here; this class never sets
    /// it back to false.
    /// </summary>
    public bool TextAusDeepLGeholt;

    /// <summary>
    /// All three source parts must be non-empty before Update's meta-event branch requests
    /// anything; if one is missing, the buffer is held at "xxx".
    /// </summary>
    [TextArea]public string Wert_String_1; //konkat aus den Metaevent-Teilen
    public string ZeitPunkt; //konkat aus den Metaevent-Teilen
    public string EventName; //konkat aus den Metaevent-Teilen
    /// <summary>
    /// Filled by TranslateMetaEvents from the server or by FrageBeiDeepLEvent from DeepL;
    /// PrüfeObAlleÜbersetzungenAngekommen waits until these three are all non-empty.
    /// </summary>
    [TextArea]public string Übersetzung_Wert_String_1; //konkat aus den Metaevent-Teilen
    public string Übersetzung_ZeitPunkt; //konkat aus den Metaevent-Teilen
    public string Übersetzung_EventName; //konkat aus den Metaevent-Teilen
    /// <summary>
    /// Filled through the "Glückwunsch" selector; Update checks it for the reset marker just like
    /// the three meta translations, although it plays no part in the completion check.
    /// </summary>
    public string Übersetzung_Glückwunsch;
    /// <summary>
    /// These two hold translations, not sources: the "ErfolgreichAbgeschlossen" and
    /// "BelohnungString" selectors write their result straight into the field of the same name.
    /// </summary>
    public string ErfolgreichAbgeschlossen;
    public string BelohnungString;


    //Spezielle Teile, die die Schriftarten angehe
    public bool Bool_SchriftArt_Variante_1;
    public bool Bool_SchriftArt_Variante_2;
    public bool Bool_SchriftArt_Variante_3;
    /// <summary>
    /// Journal and Zeitung fonts come from separate fields of the same settings component; Update
    /// switches on Bool_SchriftArt_Variante_1 when none of the nine flags is set.
    /// </summary>
    public bool Bool_SchriftArt_Journal_Variante_1;
    public bool Bool_SchriftArt_Journal_Variante_2;
    public bool Bool_SchriftArt_Journal_Variante_3;
    public bool Bool_SchriftArt_Zeitung_Variante_1;
    public bool Bool_SchriftArt_Zeitung_Variante_2;
    public bool Bool_SchriftArt_Zeitung_Variante_3;

    /// <summary>
    /// When set, Update clears the three MinSize flags every frame and leaves resizeTextMinSize as
    /// it is; when clear and no MinSize flag is set, Update turns on MinSize_1.
    /// </summary>
    public bool Schriftart_Size_Anpassung_Ignorieren;

    /// <summary>
    /// Applied in the order 1, 2, 3, so with several set the highest-numbered one decides the
    /// minimum size.
    /// </summary>
    public bool Bool_SchriftArt_MinSize_1;
    public bool Bool_SchriftArt_MinSize_2;
    public bool Bool_SchriftArt_MinSize_3;

    /// <summary>
    /// Results of TranslateWandschrift for the selectors "vorne" and "hinten"; an empty source
    /// clears the matching field without any request.
    /// </summary>
    public string WandBlutVorne;
    public string WandBlutHinten;

    /// <summary>
    /// Looked up by name in Start and again in Update on every frame while it is still null.
    /// </summary>
    public GameObject LokaleDatenBankObj;
    public bool ReadingFile;
    public int LoopCount;

    /// <summary>
    /// True while TranslateX runs; Update starts no new TranslateX while it is set. OnEnable clears
    /// it, since deactivating the object stops a running TranslateX before it can clear the flag
    /// itself.
    /// </summary>
    public bool TranslateXLäuft;
    /// <summary>
    /// Raised by Update when the Text holds a literal backslash-n and cleared by
    /// AbsätzeKorrigieren; being public, it can also be set from outside to force one pass.
    /// </summary>
    public bool AbsätzeKorrigierenBool;
    
    /// <summary>
    /// Runs after OnEnable on the first activation. It caches the text component, finds the
    /// resource object and adds this object to the AlleObjToBeTranslated list of the
    /// deepl_übersetzung component when the cache object is present.
    /// </summary>
    void Start(){

        // Starting with the reset mark means the first Update that finds the settings object sees
        // a difference and requests a translation.
        Sprache_Buffer = "xxx";

        TextComponentFinden();

        LokaleDatenBankObj = GameObject.Find("SprachenRessourceObj");

        // GameObject.Find returns active objects only, so when the cache object is inactive or
        // absent at this moment the registration is skipped without error.
        if(GameObject.Find("DeepLTranslationCache")){
            GameObject.Find("DeepLTranslationCache").transform.GetComponent<deepl_übersetzung>().AlleObjToBeTranslated.Add(this.gameObject);
        }
    }
    /// <summary>
    /// Each activation clears the throttle and running flags and raises NeedsToBeTranslated, so the
    /// next Update resets the language buffer and requests the text again.
    /// </summary>
    void OnEnable(){
        AnfrageAnServerGesendet = false;
        TranslateXLäuft = false;
        NeedsToBeTranslated = true;
    }

    //Diese Funktion ersetzt wörtliche \n im Text durch echte Absätze und entfernt wörtliche \r.
    public void AbsätzeKorrigieren(){
        // Reads and writes the Text component directly, not the cached text field. Example: the
        // stored characters A, backslash, n, B become A, a real line break, B; a literal
        // backslash-r is removed entirely.
        string OriginalString = transform.GetComponent<Text>().text;
        string FinalString = OriginalString.Replace(@"\n", "\n").Replace(@"\r", "");
        Debug.Log("Korrigiere Absätze... Funktion. \nText zuvor: " + OriginalString + "\n\nText danach: " + FinalString);
        transform.GetComponent<Text>().text = FinalString;
        // Clearing the flag stops repeated passes, but Update raises it again on any later frame
        // whose text still contains a literal backslash-n.
        AbsätzeKorrigierenBool = false;
    }

    //Diese Funktion setzt den TExt in das Text-Element.
    public void SetzeText(string FertigerText, string Sprache){
        // Empty text is never written, so a caller passing "" leaves the shown text, Übersetzung
        // and ÜbersetzungSprache as they were and only produces a log line.
        if(FertigerText != ""){
            // This log runs before the assignment below, so it prints the translation that is
            // about to be replaced.
            Debug.Log(this.gameObject.name + " setzt folgende Übersetzung (" + Sprache + "): " + this.Übersetzung);
            this.Übersetzung = FertigerText;
            ÜbersetzungSprache = Sprache;
            // The cached Text wins; otherwise the method caches whichever of Text or TextMeshPro
            // it finds, checked in that order. With neither component present only the two fields
            // change.
            if(text != null){
                text.text = FertigerText;
            }else if(transform.GetComponent<Text>()){
                text = transform.GetComponent<Text>();
                text.text = FertigerText;
            }else if(transform.GetComponent<TextMeshPro>()){
                text_TMPro = transform.GetComponent<TextMeshPro>();
                text_TMPro.text = FertigerText;
            }
            Debug.Log("deepl_integration Absatz Test: Übersetzung gesetzt");
        }else{
            Debug.Log(this.gameObject.name + " setzte keine Übersetzung, da leer: (" + Sprache + "): " + this.Übersetzung);
        }
    }

        //Diese Funktion sucht das Text-Element
        public void TextComponentFinden(){
            // Caches only the component type chosen by TMProBool; when that component is missing
            // the field keeps its earlier value, which may be null.
            if(!TMProBool){
                if(transform.GetComponent<Text>()){
                    text = transform.GetComponent<Text>();
                }
            }else{
                if(transform.GetComponent<TextMeshPro>()){
                    text_TMPro = transform.GetComponent<TextMeshPro>();
                }
            }
            
        }

    //-----------------------------------
    //-------    UPDATE   ---------------
    //-----------------------------------

    void Update(){
                // Change detection: each frame the source is compared with the displayed text, and
                // a difference copies it and resets the buffer. With TMProBool the component is
                // fetched anew each frame instead of using text_TMPro.
                if(TranslateTextInComponent){
            if(!TMProBool){
                if(DE_Text != text.text){
                    DE_Text = text.text; //text geändert erkennen
                    Sprache_Buffer = "xxx";
                }
            }else if(DE_Text != transform.GetComponent<TextMeshPro>().text){
                DE_Text = transform.GetComponent<TextMeshPro>().text; //text geändert erkennen
                Sprache_Buffer = "xxx";
            }
        }

               
            // Runs once Sprache_Buffer equals SpracheEingestellt, that is after a request for the
            // current language has been started, and keeps the displayed text equal to Übersetzung
            // against other writers.
            if(AbgleichTextUndÜbersetzungImUpdate){
                if(Übersetzung != "" && SpracheEingestellt == Sprache_Buffer){
                    if(text.text  != Übersetzung){
                        text.text = Übersetzung;
                    }
                }
            }

        // Find in Start fails when the resource object is not active yet; this retry repeats each
        // frame until the lookup succeeds.
        if(LokaleDatenBankObj == null){
            LokaleDatenBankObj = GameObject.Find("SprachenRessourceObj");
        }

        if(!MetaEventsÜbersetzen){
            

            // Until the settings object is found, ordinary objects request nothing; the other
            // branch does the name lookup only once per frame while it is missing.
            if(SprachObj == null){
                if(GameObject.Find("Spracheinstellungen")){
                    SprachObj = GameObject.Find("Spracheinstellungen").gameObject;
                }
            }else{
                if(DE_Text != null){
                    if(DE_Text.Length > 0){ //es muss ein DE_Text vorhanden sein
                        Debug.Log("Translation Update Debug: DE_Text != \"\" (DE_Text: " + DE_Text + ")");

                        // Mirrors the language name of the settings component into
                        // SpracheEingestellt, which the buffer comparison below uses.
                        if(SpracheEingestellt != SprachObj.transform.GetComponent<spracheinstellungen>().Sprache){ //ein Zwischenspeicher für die eingestellte Sprache. 
                            SpracheEingestellt = SprachObj.transform.GetComponent<spracheinstellungen>().Sprache;
                        }
                        // First trigger: the language changed or the buffer was reset. The buffer
                        // is updated even when the throttle blocks the request; on later frames
                        // the ÜbersetzungSprache check below catches up, because the stored code
                        // still differs from SprachKürzel.
                        if(Sprache_Buffer != SpracheEingestellt){ //falls die Eingestellte Sprache im Puffer nicht gleich der ist, die im SpracheObj ist...

                            Sprache_Buffer = SpracheEingestellt;

                            // Two gates: a request started within the last cooldown, or a
                            // TranslateX still in progress, suppress the start. Setting the
                            // throttle flag and starting ServerCoolDown together release it again
                            // after one or two seconds.
                            if(!AnfrageAnServerGesendet){
                                if(!TranslateXLäuft){
                                    StopCoroutine(TranslateX(DE_Text));
                                    StartCoroutine(TranslateX(DE_Text));
                                        Debug.Log("Translation Update Debug: Sprache_Buffer != SpracheEingestellt, AnfrageAnServerGesendet == false");
                                    AnfrageAnServerGesendet = true;
                                    StartCoroutine(ServerCoolDown());
                                }
                            } else{
                                Debug.Log("Im Objekt " + this.transform.gameObject.name + " fehlt die Übersetzung. Anfrage an Server bereits gesendet.");
                            }
                            

                        }else if(ÜbersetzungSprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel){ //oder falls die Eingestellte Sprache im Puffer gleich ist, aber nicht die Sprache hat, der DE_Text übersetzt wurde...
                            //(also falls in der Datenbank des Spiels kein Eintrag in der richtigen Spalte der Wert gefunden wurde...)
                            
                            if(!AnfrageAnServerGesendet){
                                // Second trigger: the buffer already matches, but the last text
                                // set by SetzeText carries a language code other than the
                                // settings' SprachKürzel, for example after a blocked request or a
                                // failed DeepL reply. The same two gates apply.
                                if(!TranslateXLäuft){
                                    StopCoroutine(TranslateX(DE_Text));
                                    Debug.Log("Translation Update Debug: ÜbersetzungSprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel, AnfrageAnServerGesendet == false");
                                    StartCoroutine(TranslateX(DE_Text));
                                    AnfrageAnServerGesendet = true;
                                    StartCoroutine(ServerCoolDown());
                                }
                            } else{
                                Debug.Log("Im Objekt " + this.transform.gameObject.name + " fehlt die Übersetzung. Anfrage an Server bereits gesendet.");
                            }
                        }
                    }else{
                        // Logged on each frame while the source is empty; no request is started.
                        Debug.Log("Im Objekt " + this.transform.gameObject.name + " fehlt der Originaltext für eine Übersetzung!");
                    }
                }
            }


            // Together with the one- or two-second cooldown, this means an object whose
            // Übersetzung stays empty asks again after each cooldown until a non-empty text
            // arrives.
            if(Übersetzung == "" && Sprache_Buffer == SpracheEingestellt){ //falls man eine Übersetzung löscht, wird der Puffer zurückgesetzt, sodass die neue Übersetzxung angefragt wird.
                Debug.Log("Translation Update Debug: Sprache_Buffer == SpracheEingestellt, setze xxx");
                Sprache_Buffer = "xxx";
            }

            // Consumes the OnEnable signal once; the reset makes the following frame request the
            // text even when the language has not changed.
            if(NeedsToBeTranslated){
                Debug.Log("Translation Update Debug: Sprache_Buffer == SpracheEingestellt, setze xxx");
                Sprache_Buffer = "xxx";
                NeedsToBeTranslated = false;
            }

        }else{ //wenn Meta Event Objekt... andere Update Behandlung
            //Spracheinstellungen
            if(SprachObj == null){
                // Precondition for meta-event objects: the settings object must exist, because the
                // result of Find is used without a check here.
                SprachObj = GameObject.Find("Spracheinstellungen").gameObject;
            }else{

                    // All three source parts are required; while one is missing nothing is
                    // requested and the reset further down keeps the buffer at "xxx".
                    if(Wert_String_1 != "" && ZeitPunkt != "" && EventName != ""){ //Es muss ein Wert_String_1 geben...
                        if(SpracheEingestellt != SprachObj.transform.GetComponent<spracheinstellungen>().Sprache){ //ein Zwischenspeicher für die eingestellte Sprache. 
                            SpracheEingestellt = SprachObj.transform.GetComponent<spracheinstellungen>().Sprache;
                        }
                        // On a trigger three lookups start side by side, one per part. Each ends
                        // by calling PrüfeObAlleÜbersetzungenAngekommen, and whichever call finds
                        // all three translations non-empty hands them to MetaEvents.
                        if(Sprache_Buffer != SpracheEingestellt){ //falls die Eingestellte Sprache im Puffer nicht gleich der ist, die im SpracheObj ist...

                            Sprache_Buffer = SpracheEingestellt;

                            // This branch is gated by the throttle flag alone; TranslateXLäuft is
                            // not consulted for meta events.
                            if(!AnfrageAnServerGesendet){
                                StopCoroutine(TranslateMetaEvents(Wert_String_1, "Wert_String_1"));
                                StartCoroutine(TranslateMetaEvents(Wert_String_1, "Wert_String_1"));

                                StopCoroutine(TranslateMetaEvents(ZeitPunkt, "ZeitPunkt"));
                                StartCoroutine(TranslateMetaEvents(ZeitPunkt, "ZeitPunkt"));
                                
                                StopCoroutine(TranslateMetaEvents(EventName, "EventName"));
                                StartCoroutine(TranslateMetaEvents(EventName, "EventName"));


                                AnfrageAnServerGesendet = true;
                                StartCoroutine(ServerCoolDown()); //cooldown für server requests, damit der server nicht überlastet bzw. man blockiert wird.
                            } else{
                                Debug.Log("Im Objekt " + this.transform.gameObject.name + " fehlt die Übersetzung. Anfrage an Server bereits gesendet.");
                            }
                            

                        }else if(ÜbersetzungSprache != SprachObj.transform.GetComponent<spracheinstellungen>().SprachKürzel){ //oder falls die Eingestellte Sprache im Puffer gleich ist, aber nicht die Sprache hat, der Wert_String_1 übersetzt wurde...
                            //(also falls in der Datenbank des Spiels kein Eintrag in der richtigen Spalte der Wert gefunden wurde...)
                            
                            if(!AnfrageAnServerGesendet){
                                // Second trigger for meta events: the language code stored by
                                // PrüfeObAlleÜbersetzungenAngekommen differs from SprachKürzel, so
                                // the three lookups are started again under the same throttle.
                                StopCoroutine(TranslateMetaEvents(Wert_String_1, "Wert_String_1"));
                                StartCoroutine(TranslateMetaEvents(Wert_String_1, "Wert_String_1"));
                                
                                StopCoroutine(TranslateMetaEvents(ZeitPunkt, "ZeitPunkt"));
                                StartCoroutine(TranslateMetaEvents(ZeitPunkt, "ZeitPunkt"));
                                
                                StopCoroutine(TranslateMetaEvents(EventName, "EventName"));
                                StartCoroutine(TranslateMetaEvents(EventName, "EventName"));

                                AnfrageAnServerGesendet = true;
                                StartCoroutine(ServerCoolDown()); //cooldown für server requests, damit der server nicht überlastet bzw. man blockiert wird.
                            } else{
                                Debug.Log("Im Objekt " + this.transform.gameObject.name + " fehlt die Übersetzung. Anfrage an Server bereits gesendet.");
                            }
                        }
                    }else{
                        Debug.Log("Im Objekt " + this.transform.gameObject.name + " fehlt der Originaltext für eine Übersetzung!");
                    }
            }

            // Holding the buffer at "xxx" while a part is missing makes the request fire on the
            // first frame in which all three parts are present.
            if(Wert_String_1 == "" || ZeitPunkt == "" || EventName == ""){
                if(Sprache_Buffer == SpracheEingestellt){
                    Sprache_Buffer = "xxx";
                }
            }

        }

        // The paragraph fix, the marker checks and the font settings below run only for objects
        // with a cached Text component; TextMeshPro objects skip them.
        if(text != null){
            // Tests for a backslash followed by n, two characters, not for a real line break.
            if(text.text.Contains(@"\n")){ //@ unterbindet die Backslash-Funktion ... iregndein Highlighting Ding
                Debug.Log("Korrigiere Absätze...");
                AbsätzeKorrigierenBool = true;
            }

            if(AbsätzeKorrigierenBool){
                AbsätzeKorrigieren();
            }

            // If one of the four translations contains the marker text "reset reason: over", the
            // buffer is reset and a new request follows. The marker stays in the field until a new
            // result replaces it, so the reset repeats each frame until then.
            if(Übersetzung_Wert_String_1.Contains("reset reason: over")){
                Sprache_Buffer = "xxx";
            }
            if(Übersetzung_ZeitPunkt.Contains("reset reason: over")){
                Sprache_Buffer = "xxx";
            }
            if(Übersetzung_EventName.Contains("reset reason: over")){
                Sprache_Buffer = "xxx";
            }
            if(Übersetzung_Glückwunsch.Contains("reset reason: over")){
                Sprache_Buffer = "xxx";
            }


            //Schriftart-Sektionen

            //wenn keine Variante eingestellt ist, auch keine für Journal oder Zeitung...
            if(!Bool_SchriftArt_Variante_1 && !Bool_SchriftArt_Variante_2 && !Bool_SchriftArt_Variante_3
                && !Bool_SchriftArt_Journal_Variante_1 && !Bool_SchriftArt_Journal_Variante_2 && !Bool_SchriftArt_Journal_Variante_3
                && !Bool_SchriftArt_Zeitung_Variante_1 && !Bool_SchriftArt_Zeitung_Variante_2 && !Bool_SchriftArt_Zeitung_Variante_3){
                // Default font: with no flag set, the plain variant 1 is chosen so the object
                // still receives a font from the settings component.
                Bool_SchriftArt_Variante_1 = true;
            }

            //Für MinFontSize für alle
            if(!Schriftart_Size_Anpassung_Ignorieren){
                //wenn beides nicht eingestellt ist...
                if(!Bool_SchriftArt_MinSize_1 && !Bool_SchriftArt_MinSize_2 && !Bool_SchriftArt_MinSize_3){
                    // Default minimum size: MinSize_1 when none of the three flags is set and size
                    // adjustment is not ignored.
                    Bool_SchriftArt_MinSize_1 = true;
                }
            }else{

                //Wenn Schriftart ignorieren gecheckt ist, dann sollen die anderen nicht gecheckt werden
                if(Bool_SchriftArt_MinSize_1 || Bool_SchriftArt_MinSize_2 || Bool_SchriftArt_MinSize_3){
                    // Ignoring size adjustment clears all three flags, so the minimum size blocks
                    // below write nothing.
                    Bool_SchriftArt_MinSize_1 = false;
                    Bool_SchriftArt_MinSize_2 = false;
                    Bool_SchriftArt_MinSize_3 = false;
                }
            }

        

            // The fonts are assigned in a fixed order: plain, Journal, then Zeitung, with variants
            // 1 to 3 in each. Only a text with no variant set gets the plain default, so a Journal
            // or Zeitung text keeps its own font. If several variants are set, the last active
            // one decides, and the assignment repeats each frame.
            if(SprachObj != null){

                //Änderung der Schriftart, falls Bool_SchriftArt_Variante_1 true ist.
                if(Bool_SchriftArt_Variante_1){                         
	                // Each block compares before it assigns; with a single flag set, no write
	                // happens once the font matches.
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Variante_1){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Variante_1;
	                }
                }


                //Änderung der Schriftart, falls Bool_SchriftArt_Variante_2 true ist.
                if(Bool_SchriftArt_Variante_2){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Variante_2){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Variante_2;
	                }
                }


                //Änderung der Schriftart, falls Bool_SchriftArt_Variante_3 true ist.
                if(Bool_SchriftArt_Variante_3){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Variante_3){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Variante_3;
	                }
                }

                //Änderung der Journal-Schriftart, falls Bool_SchriftArt_Journal_Variante_1 true ist.
                if(Bool_SchriftArt_Journal_Variante_1){
	                // The Journal blocks run after the three plain variants, so a Journal flag
	                // wins over a plain one that is also set.
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Journal_Variante_1){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Journal_Variante_1;
	                }
                }

                //Änderung der Journal-Schriftart, falls Bool_SchriftArt_Journal_Variante_2 true ist.
                if(Bool_SchriftArt_Journal_Variante_2){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Journal_Variante_2){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Journal_Variante_2;
	                }
                }

                //Änderung der Journal-Schriftart, falls Bool_SchriftArt_Journal_Variante_3 true ist.
                if(Bool_SchriftArt_Journal_Variante_3){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Journal_Variante_3){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Journal_Variante_3;
	                }
                }

                //Änderung der Zeitung-Schriftart, falls Bool_SchriftArt_Zeitung_Variante_1 true ist.
                if(Bool_SchriftArt_Zeitung_Variante_1){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Zeitung_Variante_1){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Zeitung_Variante_1;
	                }
                }

                //Änderung der Zeitung-Schriftart, falls Bool_SchriftArt_Zeitung_Variante_2 true ist.
                if(Bool_SchriftArt_Zeitung_Variante_2){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Zeitung_Variante_2){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Zeitung_Variante_2;
	                }
                }

                //Änderung der Zeitung-Schriftart, falls Bool_SchriftArt_Zeitung_Variante_3 true ist.
                if(Bool_SchriftArt_Zeitung_Variante_3){
	                if(text.font != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Zeitung_Variante_3){
		                text.font = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_Zeitung_Variante_3;
	                }
                }


                //für MinFontSize für alle; nur 1
                //Änderung der MinFontSize, falls Bool_SchriftArt_MinSize_1 true ist.
                if(Bool_SchriftArt_MinSize_1){
	                // Minimum size for best-fit text. Example: with MinSize_1 and MinSize_3 both
	                // set, the first block writes SchriftArt_MinSize_1 and the third overwrites it
	                // with SchriftArt_MinSize_3 on every frame.
	                if(text.resizeTextMinSize != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_MinSize_1){
		                text.resizeTextMinSize = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_MinSize_1;
	                }
                }

                //Änderung der MinFontSize, falls Bool_SchriftArt_MinSize_2 true ist.
                if(Bool_SchriftArt_MinSize_2){
	                if(text.resizeTextMinSize != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_MinSize_2){
		                text.resizeTextMinSize = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_MinSize_2;
	                }
                }

                //Änderung der MinFontSize, falls Bool_SchriftArt_MinSize_3 true ist.
                if(Bool_SchriftArt_MinSize_3){
	                if(text.resizeTextMinSize != SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_MinSize_3){
		                text.resizeTextMinSize = SprachObj.transform.GetComponent<spracheinstellungen>().SchriftArt_MinSize_3;
	                }
                }
            }
        }
    }

    //Diese dumme Funktion ist wichtig, denn ich bezeichnet nicht simple Optimierung des Server requests, sondern als Schutz vor den Netzwerkanfragen, da man bei DOS-Fehlermeldung blockiert wird.
    public IEnumerator ServerCoolDown(){
        // Random.Range with two ints excludes the upper bound, so WaitVar is 1 or 2 and the
        // throttle flag is cleared one or two seconds after the request started.
        int WaitVar = Random.Range(1, 3);
        yield return new WaitForSeconds(WaitVar);
        AnfrageAnServerGesendet = false;
    }



    //Diese Funktion stellt die DeepL-Anfrage...
    public IEnumerator FrageBeiDeepL(string ToBeTranslated, string SpracheX){
        // Called by TranslateX after a local miss. It sends the DeepL request with the WWW class,
        // parses the reply into the shared fields, starts the upload and finally shows the result
        // through SetzeText.
        Debug.Log("FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

        string Sprache = SpracheX;

        // The text goes into the query string URL-escaped, the target language as it is.
        string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
        WWW www = new WWW(url);
        yield return www;
        
        // Only the URL is masked; the raw reply is logged in full.
        Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
        Debug.Log("FrageBeiDeepL: Text: " + www.text);
        
        string tempÜbersetzung = www.text;
        // A failed request ends the coroutine here. A reply holds 58 characters of fixed prefix,
        // then the translation, then 4 trailing characters. For a 70-character response, the text
        // kept is the 8 characters from position 58 to 65.
        if(www.error != null){ Debug.Log(www.error); yield break; }
        // A reply shorter than 58 characters makes Substring throw here, which ends the coroutine
        // without setting any text.
        ErsterTeil = tempÜbersetzung.Substring(0, 58);
        // Replace drops every occurrence of that 58-character head from the reply, after which the
        // last four characters are cut. For a 63-character reply holding the head once, 5
        // characters remain and 1 is kept.
        ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
        ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
        // Backslash escape sequences left in the cut text are resolved here, so the stored
        // translation holds real characters.
        FinalerString = Regex.Unescape(ZweiterTeil);


        // One frame passes before the key is computed and the upload starts.
        yield return new WaitForEndOfFrame();
        // The key is computed from the untranslated source, so a later lookup of the same source
        // text finds the uploaded entry.
        string CodierteForm = Codiert(ToBeTranslated);

        Debug.Log("FrageBeiDeepL: final: " + FinalerString);
        TextAusDeepLGeholt = true;
        // The upload is started, not awaited; its outcome has no effect on what is shown.
        StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerString, Sprache, CodierteForm));
        Debug.Log("Pre EintragInDatenbank Count");
            yield return new WaitForEndOfFrame();
            // SetzeText also records Sprache as ÜbersetzungSprache, which stops Update's second
            // trigger once it matches the settings' SprachKürzel.
            SetzeText(FinalerString, Sprache);
        yield break;
    }



    //Diese Funktion stellt die DeepL-Anfrage...
    public IEnumerator FrageBeiDeepLEvent(string ToBeTranslated, string SpracheX, string Was){ //TORF Befehl
        // Meta-event counterpart of FrageBeiDeepL. Was names the field to fill; six selectors are
        // recognised, each repeating the same request and parsing, and any other value only leads
        // to the completion check at the end. The key is computed once up front for the upload.
        string codierteform = Codiert(ToBeTranslated);
        Debug.Log("Debug TranslateMetaEvents von Objekt [DeepL] " + this.gameObject.name + ": " + ToBeTranslated + " (" + Was + ") zur Sprache: " + SpracheX);
        if(Was != ""){
            if(Was == "Wert_String_1"){

                // An empty source clears the target field without a request.
                if(ToBeTranslated == ""){
                    Übersetzung_Wert_String_1 = "";
                }else{

                    Debug.Log("FrageBeiDeepL gestartet");
                    
                    string Sprache = SpracheX;
                    string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                
                    WWW www = new WWW(url);
                    yield return www;
                    
                    Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                    Debug.Log("FrageBeiDeepL: Text: " + www.text);
                    
                    // On an error the coroutine ends here, so the completion check at the end of
                    // this routine is not reached.
                    if(www.error != null){ Debug.Log(www.error); yield break; }
                    // The same fixed cut as in FrageBeiDeepL: keep everything after the first 58
                    // characters and drop the last 4; a reply of 62 characters leaves an empty
                    // translation.
                    string ErsterTeilTMP = www.text.Substring(0, 58);
                    string ZwischenTeilTMP = www.text.Replace(ErsterTeilTMP, ""); 
                    string ZweiterTeilTMP = ZwischenTeilTMP.Substring(0, ZwischenTeilTMP.Length - 4); 
                    string FinalerStringTMP = Regex.Unescape(ZweiterTeilTMP);
                    
                    yield return new WaitForEndOfFrame();
                    Debug.Log("FrageBeiDeepL: final: " + FinalerStringTMP);

                    // Set before the upload starts, so the value is already in place when the
                    // completion check at the end runs.
                    Übersetzung_Wert_String_1 = FinalerStringTMP;

                    Debug.Log("Pre EintragInDatenbank Count");

                    StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerStringTMP, Sprache, codierteform));
                    yield return null;
                }
            }
            // The selector tests are separate ifs, yet a single value of Was can match at most one
            // of them.
            if(Was == "ZeitPunkt"){

                if(ToBeTranslated == ""){
                    Übersetzung_ZeitPunkt = "";
                }else{

                    Debug.Log("FrageBeiDeepL gestartet");
                    
                    string Sprache = SpracheX;
                    string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                
                    WWW www = new WWW(url);
                    yield return www;
                    
                    Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                    Debug.Log("FrageBeiDeepL: Text: " + www.text);
                    
                    if(www.error != null){ Debug.Log(www.error); yield break; }
                    string ErsterTeilTMP = www.text.Substring(0, 58);
                    string ZwischenTeilTMP = www.text.Replace(ErsterTeilTMP, ""); 
                    string ZweiterTeilTMP = ZwischenTeilTMP.Substring(0, ZwischenTeilTMP.Length - 4); 
                    string FinalerStringTMP = Regex.Unescape(ZweiterTeilTMP);
                    
                    yield return new WaitForEndOfFrame();
                    Debug.Log("FrageBeiDeepL: final: " + FinalerStringTMP);

                    Übersetzung_ZeitPunkt = FinalerStringTMP;

                    Debug.Log("Pre EintragInDatenbank Count");

                    StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerStringTMP, Sprache, codierteform));
                    yield return null;
                }
            }
            if(Was == "EventName"){

                if(ToBeTranslated == ""){
                    Übersetzung_EventName = "";
                }else{

                    Debug.Log("FrageBeiDeepL gestartet");
                    
                    string Sprache = SpracheX;
                    string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                
                    WWW www = new WWW(url);
                    yield return www;
                    
                    Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                    Debug.Log("FrageBeiDeepL: Text: " + www.text);
                    
                    if(www.error != null){ Debug.Log(www.error); yield break; }
                    string ErsterTeilTMP = www.text.Substring(0, 58);
                    string ZwischenTeilTMP = www.text.Replace(ErsterTeilTMP, ""); 
                    string ZweiterTeilTMP = ZwischenTeilTMP.Substring(0, ZwischenTeilTMP.Length - 4); 
                    string FinalerStringTMP = Regex.Unescape(ZweiterTeilTMP);
                    
                    yield return new WaitForEndOfFrame();
                    Debug.Log("FrageBeiDeepL: final: " + FinalerStringTMP);

                    Übersetzung_EventName = FinalerStringTMP;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerStringTMP, Sprache, codierteform));
                    yield return null;
                    yield return null;
                }    
            }
            if(Was == "Glückwunsch"){

                if(ToBeTranslated == ""){
                    Übersetzung_Glückwunsch = "";
                }else{

                    Debug.Log("FrageBeiDeepL gestartet");
                    
                    string Sprache = SpracheX;
                    string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                
                    WWW www = new WWW(url);
                    yield return www;
                    
                    Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                    Debug.Log("FrageBeiDeepL: Text: " + www.text);
                    
                    if(www.error != null){ Debug.Log(www.error); yield break; }
                    string ErsterTeilTMP = www.text.Substring(0, 58);
                    string ZwischenTeilTMP = www.text.Replace(ErsterTeilTMP, ""); 
                    string ZweiterTeilTMP = ZwischenTeilTMP.Substring(0, ZwischenTeilTMP.Length - 4); 
                    string FinalerStringTMP = Regex.Unescape(ZweiterTeilTMP);
                    
                    yield return new WaitForEndOfFrame();
                    Debug.Log("FrageBeiDeepL: final: " + FinalerStringTMP);

                    Übersetzung_Glückwunsch = FinalerStringTMP;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerStringTMP, Sprache, codierteform));
                    yield return null;
                }
            }
            if(Was == "ErfolgreichAbgeschlossen"){

                if(ToBeTranslated == ""){
                    ErfolgreichAbgeschlossen = "";
                }else{

                    Debug.Log("FrageBeiDeepL gestartet");
                    
                    string Sprache = SpracheX;
                    string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                
                    WWW www = new WWW(url);
                    yield return www;
                    
                    Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                    Debug.Log("FrageBeiDeepL: Text: " + www.text);
                    
                    if(www.error != null){ Debug.Log(www.error); yield break; }
                    string ErsterTeilTMP = www.text.Substring(0, 58);
                    string ZwischenTeilTMP = www.text.Replace(ErsterTeilTMP, ""); 
                    string ZweiterTeilTMP = ZwischenTeilTMP.Substring(0, ZwischenTeilTMP.Length - 4); 
                    string FinalerStringTMP = Regex.Unescape(ZweiterTeilTMP);
                    
                    yield return new WaitForEndOfFrame();
                    Debug.Log("FrageBeiDeepL: final: " + FinalerStringTMP);

                    // For this selector the field named like the selector receives the translation
                    // itself.
                    ErfolgreichAbgeschlossen = FinalerStringTMP;

                    Debug.Log("Pre EintragInDatenbank Count");
                        StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerStringTMP, Sprache, codierteform));
                        yield return null;
                }
            }
            if(Was == "BelohnungString"){

                if(ToBeTranslated == ""){
                    BelohnungString = "";
                }else{

                    Debug.Log("FrageBeiDeepL gestartet");
                    
                    string Sprache = SpracheX;
                    string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                
                    WWW www = new WWW(url);
                    yield return www;
                    
                    Debug.Log("FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                    Debug.Log("FrageBeiDeepL: Text: " + www.text);
                    
                    if(www.error != null){ Debug.Log(www.error); yield break; }
                    string ErsterTeilTMP = www.text.Substring(0, 58);
                    string ZwischenTeilTMP = www.text.Replace(ErsterTeilTMP, ""); 
                    string ZweiterTeilTMP = ZwischenTeilTMP.Substring(0, ZwischenTeilTMP.Length - 4); 
                    string FinalerStringTMP = Regex.Unescape(ZweiterTeilTMP);
                    
                    yield return new WaitForEndOfFrame();
                    Debug.Log("FrageBeiDeepL: final: " + FinalerStringTMP);
                    
                    BelohnungString = FinalerStringTMP;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, FinalerStringTMP, Sprache, codierteform));
                    yield return null;
                } 
            }
        }

        // Runs after any selector, including an unknown one; it acts only when the three main
        // translations are all present.
        PrüfeObAlleÜbersetzungenAngekommen();
        yield break;
    }

    //Diese Funktion codiert den gegebenen Text...
    public string Codiert(string OriginalX){
        // Null, empty and a single space give "error666". A one-character text uses its only
        // character as first, second and last.
        if(OriginalX != "" && OriginalX != null && OriginalX != " "){
            // Line breaks become x before characters are picked, so a text ending in a line break
            // uses x as its last character.
            if(OriginalX.Contains("\n")){
                OriginalX = OriginalX.Replace("\n", "x");
            }
            // Key = length, first, second and last character, plus an optional tag, lowercased.
            // Example: "Hallo Welt" has 10 characters and contains no tag text, giving "10Hat" and
            // then "10hat".
            char erster = OriginalX[0];
            char zweiter = OriginalX[OriginalX.Length > 1 ? 1 : 0];
            char dritter = OriginalX[OriginalX.Length - 1];
            string codiertOriginalX = "";
            // Tag tests run in this order and stop at the first hit. Example: "Level 10" has 8
            // characters and contains "10", giving "8Le0" plus "1", so "8le01"; "Seite 1/2" has 9
            // characters, contains none of 10, 20 or 30, matches "1/2" and gives "9se212".
            if(OriginalX.Contains("10")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "1";
            }else if(OriginalX.Contains("20")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "2";
            }else if(OriginalX.Contains("30")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "3";
            }else if(OriginalX.Contains("1/2")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "12";
            }else if(OriginalX.Contains("2/2")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "22";
            }else if(OriginalX.Contains("1/3")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "13";
            }else if(OriginalX.Contains("2/3")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "23";
            }else if(OriginalX.Contains("3/3")){
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString() + "33";
            }else{
                // Without a tag, texts of equal length with the same first, second and last
                // characters share a key: "Haus" and "Hats" both give "4has".
                codiertOriginalX = OriginalX.Length.ToString() + erster.ToString() + zweiter.ToString() + dritter.ToString();
            }
            // ToLowerInvariant uses culture-independent casing rules, so the key does not depend
            // on the device's language settings.
            return codiertOriginalX.ToLowerInvariant();
        }else{
            return "error666";
        }
    }

    //Diese Funktion trägt die Übersetzung in die Datenbank auf dem Server ein
    IEnumerator EintragInDatenbank(string OriginalX, string ÜbersetzungX, string ZielSpracheX, string codierteForm){
        // Uploads a translation under the key codierteForm for the target language; the source
        // text OriginalX is only logged, not sent. Callers start it without waiting, and its
        // result is only logged.
        Debug.Log("FKT EintragInDatenbank Count");
        Debug.Log("FKT EintragInDatenbank: starte Eintrag für " + codierteForm + " original: " + OriginalX + " Übersetzung: " + ÜbersetzungX + " (" + ZielSpracheX + ")");

        yield return new WaitForEndOfFrame();

        // Form POST to the insert script on the translation server.
        string URL = "https://translations.example/LNG/DeepLInsertTranslation.php";
		WWWForm form = new WWWForm();

        Debug.Log("FKT EintragInDatenbank Übersetzung vor Bearbeitung vor Eintrag: " + ÜbersetzungX);
        // The tests look at the unchanged ÜbersetzungX while the replacements act on the copy.
        // Example: l'été <b> becomes l\'été  b , the angle brackets turned into spaces and the
        // apostrophe escaped with a backslash.
        string ÜbersetzungX2 = ÜbersetzungX;
        // Each replacement below works on the result of the one before, so every matching rule
        // applies.
        if(ÜbersetzungX.Contains("<")){
            ÜbersetzungX2 = ÜbersetzungX2.Replace("<", " ");
        }
        if(ÜbersetzungX.Contains(">")){
            ÜbersetzungX2 = ÜbersetzungX2.Replace(">", " ");
        }
        if(ÜbersetzungX.Contains("&")){
            ÜbersetzungX2 = ÜbersetzungX2.Replace("&", " ");
        }
        if(ÜbersetzungX.Contains(@"""")){
            ÜbersetzungX2 = ÜbersetzungX2.Replace(@"""", @"-");
        }
        if(ÜbersetzungX.Contains(@"'")){
            ÜbersetzungX2 = ÜbersetzungX2.Replace(@"'", @"\'");
        }
        yield return new WaitForEndOfFrame();
        Debug.Log("FKT EintragInDatenbank Übersetzung nach Bearbeitung vor Eintrag: " + ÜbersetzungX2);

        // Three fields are sent: the key, the cleaned translation and the target language.
        form.AddField("Codierung_Post", codierteForm);
        form.AddField("Übersetzung_Post", ÜbersetzungX2);
        form.AddField("ZielSprache_Post", ZielSpracheX);
        yield return new WaitForEndOfFrame();

        using (UnityWebRequest webRequest = UnityWebRequest.Post(URL, form)){
			yield return webRequest.SendWebRequest();

            Debug.Log("EintragInDatenbank Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
            Debug.Log("EintragInDatenbank Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
            Debug.Log("EintragInDatenbank Anfrage result: " + webRequest.uploadHandler);
            
            // Failure and success are only logged; the closing log line after the block runs in
            // both cases.
            if(webRequest.result != UnityWebRequest.Result.Success) {
                Debug.Log(webRequest.error);
            }else {
                Debug.Log("EintragInDatenbank: Form upload complete! Ergebnis: " + webRequest.downloadHandler.text);
            }
            yield return null;
        }
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        Debug.Log("FKT EintragInDatenbank: " + codierteForm + " erfolgreich!");
    }

    
    //Diese Funktion stellt eine Anfrage an die DB wenn der Text übersetzt werden soll...
    public IEnumerator TranslateMetaEvents(string ToBeTranslated, string Was){ //TORF Befehl

        // Reads the saved language code, "EN" if none is saved, and also sets it on
        // LocalizationText; the lookups below go to the translation server, not to the local
        // resource.
        string Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
        LocalizationText.SetLanguage(Sprache);

        Debug.Log("Debug TranslateMetaEvents von Objekt " + this.gameObject.name + ": " + ToBeTranslated + " (" + Was + ") zur Sprache: " + Sprache);
        if(Was != ""){

            // Each selector posts text, language and key to the server's check script. The code
            // treats an empty reply body as a miss and hands over to FrageBeiDeepLEvent; any other
            // body is taken as the translation.
            if(Was == "Wert_String_1"){

                if(ToBeTranslated == ""){
                    Übersetzung_Wert_String_1 = "";
                }else{

                    Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                    
                    string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                    string codierteForm = Codiert(ToBeTranslated);

                    WWWForm form = new WWWForm();
                    form.AddField("Text_Post", ToBeTranslated);
                    form.AddField("Sprache_Post", Sprache);
                    form.AddField("Codierung_Post", codierteForm);

                    Debug.Log("TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        // A failed server request sets nothing and starts no DeepL request; the
                        // completion check at the end still runs.
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("TranslateX: Form upload complete!");

                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                Debug.Log("Debug TranslateMetaEvents: Keine Übersetzung in DB, frage bei deepl "  + ToBeTranslated + " (" + Was + ")");
                                // Started without waiting, so the completion check at the end of
                                // this routine runs before DeepL answers; FrageBeiDeepLEvent runs
                                // the check again after filling the field.
                                StartCoroutine(FrageBeiDeepLEvent(ToBeTranslated, Sprache, Was)); //in diesem Fall gebe ich aber das Was mit, und dieses wird danach eingteragen.
                            }else{
                                Übersetzung_Wert_String_1 = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                        yield return null;
                    }
                    yield return null;
                }
            }
            // Same flow as for Wert_String_1; only the field written differs.
            if(Was == "ZeitPunkt"){

                if(ToBeTranslated == ""){
                    Übersetzung_ZeitPunkt = "";
                }else{

                    Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                    
                    string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                    string codierteForm = Codiert(ToBeTranslated);

                    WWWForm form = new WWWForm();
                    form.AddField("Text_Post", ToBeTranslated);
                    form.AddField("Sprache_Post", Sprache);
                    form.AddField("Codierung_Post", codierteForm);

                    Debug.Log("TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("TranslateX: Form upload complete!");

                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                StartCoroutine(FrageBeiDeepLEvent(ToBeTranslated, Sprache, Was)); //in diesem Fall gebe ich aber das Was mit, und dieses wird danach eingteragen.
                            }else{
                                Übersetzung_ZeitPunkt = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                        yield return null;
                    }
                    yield return null;
                }
            }
            if(Was == "EventName"){

                if(ToBeTranslated == ""){
                    Übersetzung_EventName = "";
                }else{

                    Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                    
                    string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                    string codierteForm = Codiert(ToBeTranslated);

                    WWWForm form = new WWWForm();
                    form.AddField("Text_Post", ToBeTranslated);
                    form.AddField("Sprache_Post", Sprache);
                    form.AddField("Codierung_Post", codierteForm);

                    Debug.Log("TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("TranslateX: Form upload complete!");

                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                StartCoroutine(FrageBeiDeepLEvent(ToBeTranslated, Sprache, Was)); //in diesem Fall gebe ich aber das Was mit, und dieses wird danach eingteragen.
                            }else{
                                Übersetzung_EventName = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                        yield return null;
                    }
                    yield return null;    
                }
            }
            if(Was == "Glückwunsch"){

                if(ToBeTranslated == ""){
                    Übersetzung_Glückwunsch = "";
                }else{

                    Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                    
                    string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                    string codierteForm = Codiert(ToBeTranslated);

                    WWWForm form = new WWWForm();
                    form.AddField("Text_Post", ToBeTranslated);
                    form.AddField("Sprache_Post", Sprache);
                    form.AddField("Codierung_Post", codierteForm);

                    Debug.Log("TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("TranslateX: Form upload complete!");

                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                Debug.Log("Debug TranslateMetaEvents: Keine Übersetzung in DB, frage bei deepl "  + ToBeTranslated + " (" + Was + ")");
                                StartCoroutine(FrageBeiDeepLEvent(ToBeTranslated, Sprache, Was)); //in diesem Fall gebe ich aber das Was mit, und dieses wird danach eingteragen.
                            }else{
                                Übersetzung_Glückwunsch = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                        yield return null;
                    }
                    yield return null;
                } 
            }

            if(Was == "ErfolgreichAbgeschlossen"){

                if(ToBeTranslated == ""){
                    ErfolgreichAbgeschlossen = "";
                }else{

                    Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                    
                    string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                    string codierteForm = Codiert(ToBeTranslated);

                    WWWForm form = new WWWForm();
                    form.AddField("Text_Post", ToBeTranslated);
                    form.AddField("Sprache_Post", Sprache);
                    form.AddField("Codierung_Post", codierteForm);

                    Debug.Log("TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("TranslateX: Form upload complete!");

                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                Debug.Log("Debug TranslateMetaEvents: Keine Übersetzung in DB, frage bei deepl " + ToBeTranslated + " (" + Was + ")");
                                StartCoroutine(FrageBeiDeepLEvent(ToBeTranslated, Sprache, Was)); //in diesem Fall gebe ich aber das Was mit, und dieses wird danach eingteragen.
                            }else{
                                ErfolgreichAbgeschlossen = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                        yield return null;
                    }
                    yield return null;
                }
            }

            if(Was == "BelohnungString"){

                if(ToBeTranslated == ""){
                    BelohnungString = "";
                }else{

                    Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                    
                    string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                    string codierteForm = Codiert(ToBeTranslated);

                    WWWForm form = new WWWForm();
                    form.AddField("Text_Post", ToBeTranslated);
                    form.AddField("Sprache_Post", Sprache);
                    form.AddField("Codierung_Post", codierteForm);

                    Debug.Log("TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("TranslateX: Form upload complete!");

                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                Debug.Log("Debug TranslateMetaEvents: Keine Übersetzung in DB, frage bei deepl "  + ToBeTranslated + " (" + Was + ")");
                                StartCoroutine(FrageBeiDeepLEvent(ToBeTranslated, Sprache, Was)); //in diesem Fall gebe ich aber das Was mit, und dieses wird danach eingteragen.
                            }else{
                                BelohnungString = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                        yield return null;
                    }
                    yield return null;
                }
            }
        }

        // Runs after each selector, whether the server answered, missed or failed.
        PrüfeObAlleÜbersetzungenAngekommen();
        yield return null;
    }

    //Diese FUnktion überträgt die Übersetzung in die MetTAEvents.cs
    public void MetaDatenEinsetzen(){
        // Hands control to the MetaEvents component, which must be present on this object; in this
        // class it is called from PrüfeObAlleÜbersetzungenAngekommen only.
        transform.GetComponent<MetaEvents>().MetaDatenEinsetzenNachÜbersetzung();
    }

    //Diese FUnktion überprüft, ob alle Übersetzungen für die Meta-Events bereits angekommen sind...
    public void PrüfeObAlleÜbersetzungenAngekommen(){
        // Only EventName, ZeitPunkt and Wert_String_1 decide completion; the other three meta
        // fields are not checked.
        Debug.Log("ÜbersetzungSprache wird gesetzt zu FKT PrüfeObAlleÜbersetzungenAngekommen: (" +
        "Übersetzung_EventName: " + Übersetzung_EventName + ", Übersetzung_ZeitPunkt: " + Übersetzung_ZeitPunkt + ", Übersetzung_Wert_String_1: " + Übersetzung_Wert_String_1 + ")");
        if(Übersetzung_EventName != "" && Übersetzung_ZeitPunkt != "" && Übersetzung_Wert_String_1 != ""){
            // For a non-null string the length test gives the same answer as the comparison with
            // "" above.
            if(Übersetzung_EventName.Length > 0 && Übersetzung_ZeitPunkt.Length > 0 && Übersetzung_Wert_String_1.Length > 0){
                string Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                // Recording the saved language code stops Update's second trigger for meta events
                // as soon as it matches the settings' SprachKürzel.
                ÜbersetzungSprache = Sprache;
                MetaDatenEinsetzen();
                Debug.Log("ÜbersetzungSprache wird gesetzt zu: " + Sprache + " (Übersetzung_EventName: " + Übersetzung_EventName + ", Übersetzung_ZeitPunkt: " + Übersetzung_ZeitPunkt + ", Übersetzung_Wert_String_1: " + Übersetzung_Wert_String_1 + ")");
            }
        }
    }

    //Diese FUnktion stellt eine Anfrage an die DB wenn der Text übersetzt werden soll...
    public IEnumerator TranslateWandschrift(string ToBeTranslated, string VorneOderHinten){ //TORF Befehl
        // Selector "vorne" fills WandBlutVorne, "hinten" fills WandBlutHinten, any other value
        // does nothing. The first lookup goes to the translation server; DeepL is asked through
        // UnityWebRequest only when that server returns an empty body.
        if(VorneOderHinten == "vorne"){
            if(ToBeTranslated == ""){
                WandBlutVorne = "";
            }else{
                string Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                string codierteForm = Codiert(ToBeTranslated);
                WWWForm form = new WWWForm();
                form.AddField("Text_Post", ToBeTranslated);
                form.AddField("Sprache_Post", Sprache);
                form.AddField("Codierung_Post", codierteForm);

                Debug.Log("deepl_integration string test: TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                    using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                        yield return webRequest.SendWebRequest();

                        string[] pages = uri.Split('/');
                        int page = pages.Length - 1;
                        Debug.Log("deepl_integration string test: TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                        Debug.Log("deepl_integration string test: TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                        Debug.Log("deepl_integration string test: TranslateX Anfrage result: " + webRequest.uploadHandler);
                        
                        if(webRequest.result != UnityWebRequest.Result.Success) {
                            Debug.Log(webRequest.error);
                        }else {
                            Debug.Log("deepl_integration string test: TranslateX: Form upload complete!");

                            // An empty server reply is the miss signal; a non-empty reply is used
                            // unchanged as the translation.
                            if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                                yield return new WaitForEndOfFrame();
                                
                                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                                // Built like the URL in FrageBeiDeepL, but sent through
                                // UnityWebRequest.Get, whose result field tells success apart from
                                // failure.
                                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                                    yield return webRequestDeepL.SendWebRequest();
                                    
                                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text);
                                    
                                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                                    // A failed DeepL request ends the coroutine without writing
                                    // WandBlutVorne.
                                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                                    // The same fixed cut as elsewhere: a 62-character reply leaves
                                    // nothing after dropping 58 and then 4, so an empty string
                                    // would be stored.
                                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString);
                                    TextAusDeepLGeholt = true;

                                    Debug.Log("Pre EintragInDatenbank Count");
                                    // The field is written right after the upload has been
                                    // started, without waiting for it.
                                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache , codierteForm));
                                    
                                    WandBlutVorne = tempFinalerString;
                                }
                            }else{
                                WandBlutVorne = webRequest.downloadHandler.text;
                                Debug.Log("deepl_integration string test: deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                            }
                        }
                    }
                }
        }


        // Back side, same flow as the front side above with WandBlutHinten as target.
        if(VorneOderHinten == "hinten"){
            if(ToBeTranslated == ""){
                WandBlutHinten = "";
            }else{
                string Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
                string uri = "https://translations.example/LNG/DeepLCheckTranslation.php";
                string codierteForm = Codiert(ToBeTranslated);
                WWWForm form = new WWWForm();
                form.AddField("Text_Post", ToBeTranslated);
                form.AddField("Sprache_Post", Sprache);
                form.AddField("Codierung_Post", codierteForm);
                
                Debug.Log("deepl_integration string test: TranslateX Form: " + ToBeTranslated + " (Text_Post) " + Sprache + " (Sprache_Post) " + Codiert(ToBeTranslated) + " (Codierung_Post)");
                using (UnityWebRequest webRequest = UnityWebRequest.Post(uri, form)){
                    yield return webRequest.SendWebRequest();

                    string[] pages = uri.Split('/');
                    int page = pages.Length - 1;
                    Debug.Log("deepl_integration string test: TranslateX Anfrage gesendet: " + webRequest.isDone + " vom Object " + this.transform.gameObject.name);
                    Debug.Log("deepl_integration string test: TranslateX Anfrage Ergebnis d. Übersetzung: " + webRequest.downloadHandler.text + "");
                    Debug.Log("deepl_integration string test: TranslateX Anfrage result: " + webRequest.uploadHandler);
                    
                    if(webRequest.result != UnityWebRequest.Result.Success) {
                        Debug.Log(webRequest.error);
                    }else {
                        Debug.Log("deepl_integration string test: TranslateX: Form upload complete!");

                        if(webRequest.downloadHandler.text == ""){ //falls der Eintrag der Übersetzung gefehlt hat, wird nun Deepl angefragt
                            yield return new WaitForEndOfFrame();

                            Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);
    
                            string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                            using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                                yield return webRequestDeepL.SendWebRequest();
                                    
                                Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***"));
                                Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text);
                                    
                                string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                                if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                                string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                                string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                                string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                                string tempFinalerString = Regex.Unescape(ZweiterTeil);

                                Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString);
                                TextAusDeepLGeholt = true;

                                Debug.Log("Pre EintragInDatenbank Count");
                                StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                                WandBlutHinten = tempFinalerString;
                            }
                        }else{
                            WandBlutHinten = webRequest.downloadHandler.text;
                            Debug.Log("deepl_integration string test: deepl_integration: Übersetzung in Datenbank gefunden. DeepL wird nicht verwendet.");
                        }
                    }
                }
            }
        }
        yield return null;
    }

    //Strings
    public IEnumerator TranslateString(string ToBeTranslated, Text textobj){ //TORF Befehl
        // Text-component variant: local lookup through LocalizationText, DeepL on a miss, result
        // written into textobj and uploaded. textobj must not be null, since this first log
        // already reads its name.
        Debug.Log("deepl_integration string test: Starte TranslateString: " + textobj.transform.gameObject.name + " (Text-Objekt) " + ToBeTranslated + "(Text)");
        if(ToBeTranslated == ""){
            textobj.text = "";
        }else{

            string Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            // Sets the LocalizationText language before GetText, so the lookup uses the saved
            // language.
            LocalizationText.SetLanguage(Sprache);
            string codierteForm = Codiert(ToBeTranslated);
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            // Any result other than "KeineÜbersetzungVorhanden" is shown as the translation; that
            // value sends the request to DeepL.
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                textobj.text = TempÜbersetzung;
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    // On failure textobj keeps whatever it showed before.
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4);
                    // The reply's JSON escapes, such as a line break or a quote, become plain
                    // characters.
                    string tempFinalerString = Regex.Unescape(ZweiterTeil); 

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    textobj.text = tempFinalerString;
                }
            }
        }
        yield return null;
    }

        //Strings
    public IEnumerator TranslateStringIntro(string ToBeTranslated, Text textobj){ //TORF Befehl
        // Same as TranslateString, but the language comes from DataToSave.GetLangBeforeSetupKürzel
        // and LocalizationText's language is not set here, so GetText uses whatever language
        // LocalizationText currently has.
        Debug.Log("deepl_integration string test: Starte TranslateString: " + textobj.transform.gameObject.name + " (Text-Objekt) " + ToBeTranslated + "(Text)");
        if(ToBeTranslated == ""){
            textobj.text = "";
        }else{

            string Sprache = DataToSave.GetLangBeforeSetupKürzel();
            string codierteForm = Codiert(ToBeTranslated);
            yield return new WaitForEndOfFrame();
            // The key has no suffix, so it matches the one TranslateX builds for the same text.
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                textobj.text = TempÜbersetzung;
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    textobj.text = tempFinalerString;
                }
            }
        }
        yield return null;
    }


    //Strings
    public IEnumerator TranslateStringTMPro(string ToBeTranslated, TextMeshPro textobj, bool Intro){ //TORF Befehl
        // TextMeshPro variant; Intro chooses between the pre-setup language code and the saved
        // one, with "EN" as the default of the latter.
        Debug.Log("deepl_integration string test: Starte TranslateString: " + textobj.transform.gameObject.name + " (Text-Objekt) " + ToBeTranslated + "(Text)");
        if(ToBeTranslated == ""){
            textobj.text = "";
        }else{
            string Sprache = "";

            if(Intro){
                Sprache = DataToSave.GetLangBeforeSetupKürzel();
            }else{
                Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            }
            
            yield return new WaitForEndOfFrame();

            string codierteForm = Codiert(ToBeTranslated);

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                textobj.text = TempÜbersetzung;
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    textobj.text = tempFinalerString;
                }
            }
        }
        yield return null;
    }

    //Strings
    public IEnumerator TranslateStringCreature(string ToBeTranslated, int KreaturNummer){

        // Writes into the BuchNotizen component on this object. An empty source does nothing at
        // all, not even the counter increase.
        if(ToBeTranslated != ""){
            
            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            // The "d" suffix gives a key different from the plain one for the same text;
            // TranslateStringDiff, TranslateStringZettel, TranslateStringYesNo,
            // TranslateStringModeKaufen and TranslateStringOptions append the same suffix and so
            // share entries for equal texts.
            string codierteForm = Codiert(ToBeTranslated) + "d";

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){

                // KreaturNummer selects the field; 19 numbers are recognised, and any other number
                // still increments TranslationCount below without storing the text.
                if(KreaturNummer == 0){
                    transform.GetComponent<BuchNotizen>().TR_not_selected = TempÜbersetzung;
                }
                if(KreaturNummer == 1){
                    transform.GetComponent<BuchNotizen>().TR_String_Geist = TempÜbersetzung;
                }
                if(KreaturNummer == 3){
                    transform.GetComponent<BuchNotizen>().TR_String_Dschinn = TempÜbersetzung;
                }
                if(KreaturNummer == 5){
                    transform.GetComponent<BuchNotizen>().TR_String_Nonne = TempÜbersetzung;
                }
                if(KreaturNummer == 6){
                    transform.GetComponent<BuchNotizen>().TR_String_Dämon = TempÜbersetzung;
                }
                if(KreaturNummer == 8){
                    transform.GetComponent<BuchNotizen>().TR_String_Nachtmahr = TempÜbersetzung;
                }
                if(KreaturNummer == 9){
                    transform.GetComponent<BuchNotizen>().TR_String_Poltergeist = TempÜbersetzung;
                }
                if(KreaturNummer == 11){
                    transform.GetComponent<BuchNotizen>().TR_String_Wiedergänger = TempÜbersetzung;
                }
                if(KreaturNummer == 13){
                    transform.GetComponent<BuchNotizen>().TR_String_Shojo = TempÜbersetzung;
                }
                if(KreaturNummer == 14){
                    transform.GetComponent<BuchNotizen>().TR_String_YukiOnna = TempÜbersetzung;
                }
                if(KreaturNummer == 15){
                    transform.GetComponent<BuchNotizen>().TR_String_Banshee = TempÜbersetzung;
                }
                if(KreaturNummer == 17){
                    transform.GetComponent<BuchNotizen>().TR_String_Buruburu = TempÜbersetzung;
                }
                if(KreaturNummer == 20){
                    transform.GetComponent<BuchNotizen>().TR_String_Domowoj = TempÜbersetzung;
                }
                if(KreaturNummer == 22){
                    transform.GetComponent<BuchNotizen>().TR_String_BabaYaga = TempÜbersetzung;
                }
                if(KreaturNummer == 24){
                    transform.GetComponent<BuchNotizen>().TR_String_Drak = TempÜbersetzung;
                }
                if(KreaturNummer == 26){
                    transform.GetComponent<BuchNotizen>().TR_String_Phantom = TempÜbersetzung;
                }
                if(KreaturNummer == 28){
                    transform.GetComponent<BuchNotizen>().TR_String_Formwandler = TempÜbersetzung;
                }
                if(KreaturNummer == 30){
                    transform.GetComponent<BuchNotizen>().TR_String_Arachne = TempÜbersetzung;
                }
                if(KreaturNummer == 32){
                    transform.GetComponent<BuchNotizen>().TR_String_Ghul = TempÜbersetzung;
                }
                // TranslationCount rises by one per finished call, whichever number was given.
                transform.GetComponent<BuchNotizen>().TranslationCount = transform.GetComponent<BuchNotizen>().TranslationCount + 1;
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    // On failure the coroutine ends before the increment, so TranslationCount
                    // stays one lower than the number of calls made.
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                if(KreaturNummer == 0){
                    transform.GetComponent<BuchNotizen>().TR_not_selected = tempFinalerString;
                }
                if(KreaturNummer == 1){
                    transform.GetComponent<BuchNotizen>().TR_String_Geist = tempFinalerString;
                }
                if(KreaturNummer == 3){
                    transform.GetComponent<BuchNotizen>().TR_String_Dschinn = tempFinalerString;
                }
                if(KreaturNummer == 5){
                    transform.GetComponent<BuchNotizen>().TR_String_Nonne = tempFinalerString;
                }
                if(KreaturNummer == 6){
                    transform.GetComponent<BuchNotizen>().TR_String_Dämon = tempFinalerString;
                }
                if(KreaturNummer == 8){
                    transform.GetComponent<BuchNotizen>().TR_String_Nachtmahr = tempFinalerString;
                }
                if(KreaturNummer == 9){
                    transform.GetComponent<BuchNotizen>().TR_String_Poltergeist = tempFinalerString;
                }
                if(KreaturNummer == 11){
                    transform.GetComponent<BuchNotizen>().TR_String_Wiedergänger = tempFinalerString;
                }
                if(KreaturNummer == 13){
                    transform.GetComponent<BuchNotizen>().TR_String_Shojo = tempFinalerString;
                }
                if(KreaturNummer == 14){
                    transform.GetComponent<BuchNotizen>().TR_String_YukiOnna = tempFinalerString;
                }
                if(KreaturNummer == 15){
                    transform.GetComponent<BuchNotizen>().TR_String_Banshee = tempFinalerString;
                }
                if(KreaturNummer == 17){
                    transform.GetComponent<BuchNotizen>().TR_String_Buruburu = tempFinalerString;
                }
                if(KreaturNummer == 20){
                    transform.GetComponent<BuchNotizen>().TR_String_Domowoj = tempFinalerString;
                }
                if(KreaturNummer == 22){
                    transform.GetComponent<BuchNotizen>().TR_String_BabaYaga = tempFinalerString;
                }
                if(KreaturNummer == 24){
                    transform.GetComponent<BuchNotizen>().TR_String_Drak = tempFinalerString;
                }
                if(KreaturNummer == 26){
                    transform.GetComponent<BuchNotizen>().TR_String_Phantom = tempFinalerString;
                }
                if(KreaturNummer == 28){
                    transform.GetComponent<BuchNotizen>().TR_String_Formwandler = tempFinalerString;
                }
                if(KreaturNummer == 30){
                    transform.GetComponent<BuchNotizen>().TR_String_Arachne = tempFinalerString;
                }
                if(KreaturNummer == 32){
                    transform.GetComponent<BuchNotizen>().TR_String_Ghul = tempFinalerString;
                }
                transform.GetComponent<BuchNotizen>().TranslationCount = transform.GetComponent<BuchNotizen>().TranslationCount + 1;
                }
            
            }
        }
        yield return null;
    }

    //Tooltips

    public IEnumerator TranslateStringToolTip(string ToBeTranslated, string Was){ //TORF Befehl
        // Writes into SimpleTooltip on this object; Was is the field name with OR_ in place of
        // TR_, for example OR_Salz_Ja fills TR_Salz_Ja. 34 selectors are recognised, and any other
        // stores nothing.
        if(ToBeTranslated != ""){

            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            // The "tt" suffix keeps tooltip keys apart from the keys other routines build for the
            // same text.
            string codierteForm = Codiert(ToBeTranslated) + "tt";

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateStringToolTip SprachenRes GetText Übersetzung für " + Was + " (" + codierteForm + " : " + TempÜbersetzung + ")");
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){

                if(Was == "OR_Salz_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Salz_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Salz_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Salz_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Kreide_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Kreide_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Kreide_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Kreide_Nein = TempÜbersetzung;
                }
                if(Was == "OR_SiehtKreide_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_SiehtKreide_Ja = TempÜbersetzung;
                }
                if(Was == "OR_SiehtKreide_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_SiehtKreide_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Flinte_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Flinte_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Flinte_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Flinte_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Weihwasser_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Weihwasser_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Weihwasser_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Weihwasser_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Katana_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Katana_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Katana_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Katana_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Messer_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Messer_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Messer_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Messer_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Licht_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Licht_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Licht_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Licht_Nein = TempÜbersetzung;
                }
                if(Was == "OR_LichtDestroy_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_LichtDestroy_Ja = TempÜbersetzung;
                }
                if(Was == "OR_LichtDestroy_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_LichtDestroy_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Sicherung_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Sicherung_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Sicherung_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Sicherung_Nein = TempÜbersetzung;
                }
                if(Was == "OR_TV_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_TV_Ja = TempÜbersetzung;
                }
                if(Was == "OR_TV_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_TV_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Wandblut_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Wandblut_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Wandblut_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Wandblut_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Klopf_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Klopf_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Klopf_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Klopf_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Schreien_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Schreien_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Schreien_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Schreien_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Haucht_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Haucht_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Haucht_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Haucht_Nein = TempÜbersetzung;
                }
                if(Was == "OR_TL_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_TL_Ja = TempÜbersetzung;
                }
                if(Was == "OR_TL_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_TL_Nein = TempÜbersetzung;
                }
                if(Was == "OR_Kreuz_Ja"){
                    transform.GetComponent<SimpleTooltip>().TR_Kreuz_Ja = TempÜbersetzung;
                }
                if(Was == "OR_Kreuz_Nein"){
                    transform.GetComponent<SimpleTooltip>().TR_Kreuz_Nein = TempÜbersetzung;
                }
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(Was == "OR_Salz_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Salz_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Salz_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Salz_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Kreide_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Kreide_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Kreide_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Kreide_Nein = tempFinalerString;
                    }
                    if(Was == "OR_SiehtKreide_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_SiehtKreide_Ja = tempFinalerString;
                    }
                    if(Was == "OR_SiehtKreide_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_SiehtKreide_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Flinte_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Flinte_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Flinte_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Flinte_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Weihwasser_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Weihwasser_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Weihwasser_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Weihwasser_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Katana_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Katana_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Katana_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Katana_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Messer_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Messer_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Messer_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Messer_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Licht_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Licht_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Licht_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Licht_Nein = tempFinalerString;
                    }
                    if(Was == "OR_LichtDestroy_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_LichtDestroy_Ja = tempFinalerString;
                    }
                    if(Was == "OR_LichtDestroy_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_LichtDestroy_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Sicherung_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Sicherung_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Sicherung_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Sicherung_Nein = tempFinalerString;
                    }
                    if(Was == "OR_TV_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_TV_Ja = tempFinalerString;
                    }
                    if(Was == "OR_TV_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_TV_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Wandblut_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Wandblut_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Wandblut_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Wandblut_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Klopf_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Klopf_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Klopf_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Klopf_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Schreien_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Schreien_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Schreien_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Schreien_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Haucht_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Haucht_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Haucht_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Haucht_Nein = tempFinalerString;
                    }
                    if(Was == "OR_TL_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_TL_Ja = tempFinalerString;
                    }
                    if(Was == "OR_TL_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_TL_Nein = tempFinalerString;
                    }
                    if(Was == "OR_Kreuz_Ja"){
                        transform.GetComponent<SimpleTooltip>().TR_Kreuz_Ja = tempFinalerString;
                    }
                    if(Was == "OR_Kreuz_Nein"){
                        transform.GetComponent<SimpleTooltip>().TR_Kreuz_Nein = tempFinalerString;
                    }
                }
            }
        }
        yield return null;
    }






    //ScreenModeChanger for Fenster-Modus, Rahmenlos und Vollbild

    public IEnumerator TranslateScreenMode(string ToBeTranslated, string what){ //TORF Befehl
        // Fills Vollbild_TR, Rahmenlos_TR or Fenster_TR on ScreenModeChange, chosen by what; keys
        // carry the suffix "smd".
        if(ToBeTranslated != ""){

            string Sprache = "";
            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            yield return new WaitForEndOfFrame();
            string codierteForm = Codiert(ToBeTranslated) + "smd";
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateZeitung TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                
                if(what == "Vollbild"){
                    transform.GetComponent<ScreenModeChange>().Vollbild_TR = TempÜbersetzung;
                }
                if(what == "Rahmenlos"){
                    transform.GetComponent<ScreenModeChange>().Rahmenlos_TR = TempÜbersetzung;
                }
                if(what == "Fenster"){
                    transform.GetComponent<ScreenModeChange>().Fenster_TR = TempÜbersetzung;
                }

                Debug.Log(this.gameObject.name + ": TranslateZeitung TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateZeitung TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("TranslateZeitung Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(what == "Vollbild"){
                        transform.GetComponent<ScreenModeChange>().Vollbild_TR = tempFinalerString;
                    }
                    if(what == "Rahmenlos"){
                        transform.GetComponent<ScreenModeChange>().Rahmenlos_TR = tempFinalerString;
                    }
                    if(what == "Fenster"){
                        transform.GetComponent<ScreenModeChange>().Fenster_TR = tempFinalerString;
                    }
                }
            }
        }

        // Cleared also for an empty source; a failed DeepL request leaves earlier through yield
        // break and does not reach this line.
        transform.GetComponent<ScreenModeChange>().Übersetzegerade = false;
        yield return null;
    }

    //Zeitung-Scipt for Werbung

    public IEnumerator TranslateZeitungWerbung(string ToBeTranslated, string what){ //TORF Befehl
        // Targets WerbungZeitung with suffix "zlaw"; each selector also clears its own busy flag
        // after storing the text. An empty source, an unknown selector or a failed DeepL request
        // clear no flag.
        if(ToBeTranslated != ""){

            string Sprache = "";
            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            yield return new WaitForEndOfFrame();
            string codierteForm = Codiert(ToBeTranslated) + "zlaw";
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateZeitung TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                
                if(what == "Zeitungstext"){
                    transform.GetComponent<WerbungZeitung>().WerbungText_TR = TempÜbersetzung;
                    transform.GetComponent<WerbungZeitung>().ÜbersetzegeradeText = false;
                }
                if(what == "Zeitungsüberschrift"){
                    transform.GetComponent<WerbungZeitung>().WerbungÜberschrift_TR = TempÜbersetzung;
                    transform.GetComponent<WerbungZeitung>().ÜbersetzegeradeÜberschrift = false;
                }

                Debug.Log(this.gameObject.name + ": TranslateZeitung TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateZeitung TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("TranslateZeitung Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(what == "Zeitungstext"){
                        transform.GetComponent<WerbungZeitung>().WerbungText_TR = tempFinalerString;
                        transform.GetComponent<WerbungZeitung>().ÜbersetzegeradeText = false;
                    }
                    if(what == "Zeitungsüberschrift"){
                        transform.GetComponent<WerbungZeitung>().WerbungÜberschrift_TR = tempFinalerString;
                        transform.GetComponent<WerbungZeitung>().ÜbersetzegeradeÜberschrift = false;
                    }
                }
            }
        }
        yield return null;
    }



    //Allgemeiner Zeitung-Script für Artikel
    public IEnumerator TranslateZeitung(string ToBeTranslated, string what){ //TORF Befehl
        // Same flow for ZeitungArtikel with suffix "zlat", so an article and an advert with equal
        // text use separate keys.
        if(ToBeTranslated != ""){

            string Sprache = "";
            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            yield return new WaitForEndOfFrame();
            string codierteForm = Codiert(ToBeTranslated) + "zlat";
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateZeitung TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                
                if(what == "Zeitungstext"){
                    transform.GetComponent<ZeitungArtikel>().ZeitungsText_TR = TempÜbersetzung;
                    transform.GetComponent<ZeitungArtikel>().ÜbersetzegeradeText = false;
                }
                if(what == "Zeitungsüberschrift"){
                    transform.GetComponent<ZeitungArtikel>().ZeitungsÜberschrift_TR = TempÜbersetzung;
                    transform.GetComponent<ZeitungArtikel>().ÜbersetzegeradeÜberschrift = false;
                }

                Debug.Log(this.gameObject.name + ": TranslateZeitung TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateZeitung TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("TranslateZeitung deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("TranslateZeitung Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(what == "Zeitungstext"){
                        transform.GetComponent<ZeitungArtikel>().ZeitungsText_TR = tempFinalerString;
                        transform.GetComponent<ZeitungArtikel>().ÜbersetzegeradeText = false;
                    }
                    if(what == "Zeitungsüberschrift"){
                        transform.GetComponent<ZeitungArtikel>().ZeitungsÜberschrift_TR = tempFinalerString;
                        transform.GetComponent<ZeitungArtikel>().ÜbersetzegeradeÜberschrift = false;
                    }
                }
            }
        }
        yield return null;
    }





    //STRING FOLLOW PLAYER

    public IEnumerator TranslateStringFollowPlayer(string ToBeTranslated){ //TORF Befehl
        // Stores the result in TR_HoverText of the tot component on this object; keys carry the
        // suffix "fph".
        if(ToBeTranslated != ""){
            string Sprache = "";
            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            yield return new WaitForEndOfFrame();
            string codierteForm = Codiert(ToBeTranslated) + "fph";
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                transform.GetComponent<tot>().TR_HoverText = TempÜbersetzung;
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    transform.GetComponent<tot>().TR_HoverText = tempFinalerString;
                }
            }
        }
        yield return null;
    }


    //STRING SCHWIERIGKEITSGRAD

    public IEnumerator TranslateStringDiff(string ToBeTranslated, string Diff){ //TORF Befehl
        // Values of Diff containing "ZA" target ZeitungLevelAuswahl, all others ZeitungLevelDiff;
        // only the latter counts finished calls in TranslatedDiffs, also for a value that matches
        // no field.
        if(ToBeTranslated != ""){

            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            string codierteForm = Codiert(ToBeTranslated) + "d";

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){

                // Example: "Hunter_ZA" contains "ZA" and sets String_Hunter on
                // ZeitungLevelAuswahl; "Hunter" sets the same-named field on ZeitungLevelDiff and
                // raises TranslatedDiffs by one.
                if(Diff.Contains("ZA")){
                    if(Diff == "Rookie_ZA"){
                        transform.GetComponent<ZeitungLevelAuswahl>().String_Rookie = TempÜbersetzung;
                    }
                    if(Diff == "Hunter_ZA"){
                        transform.GetComponent<ZeitungLevelAuswahl>().String_Hunter = TempÜbersetzung;
                    }
                    if(Diff == "Winchester_ZA"){
                        transform.GetComponent<ZeitungLevelAuswahl>().String_Winchester = TempÜbersetzung;
                    }
                } else {
                    if(Diff == "Rookie"){
                        transform.GetComponent<ZeitungLevelDiff>().String_Rookie = TempÜbersetzung;
                    }
                    if(Diff == "Hunter"){
                        transform.GetComponent<ZeitungLevelDiff>().String_Hunter = TempÜbersetzung;
                    }
                    if(Diff == "Winchester"){
                        transform.GetComponent<ZeitungLevelDiff>().String_Winchester = TempÜbersetzung;
                    }
                    transform.GetComponent<ZeitungLevelDiff>().TranslatedDiffs = transform.GetComponent<ZeitungLevelDiff>().TranslatedDiffs + 1;
                }
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(Diff.Contains("ZA")){
                        if(Diff == "Rookie_ZA"){
                            transform.GetComponent<ZeitungLevelAuswahl>().String_Rookie = tempFinalerString;
                        }
                        if(Diff == "Hunter_ZA"){
                            transform.GetComponent<ZeitungLevelAuswahl>().String_Hunter = tempFinalerString;
                        }
                        if(Diff == "Winchester_ZA"){
                            transform.GetComponent<ZeitungLevelAuswahl>().String_Winchester = tempFinalerString;
                        }
                    }else{
                        if(Diff == "Rookie"){
                            transform.GetComponent<ZeitungLevelDiff>().String_Rookie = tempFinalerString;
                        }
                        if(Diff == "Hunter"){
                            transform.GetComponent<ZeitungLevelDiff>().String_Hunter = tempFinalerString;
                        }
                        if(Diff == "Winchester"){
                            transform.GetComponent<ZeitungLevelDiff>().String_Winchester = tempFinalerString;
                        }
                        transform.GetComponent<ZeitungLevelDiff>().TranslatedDiffs = transform.GetComponent<ZeitungLevelDiff>().TranslatedDiffs + 1;
                    }
                }
            }
        }
        yield return null;
    }





    //STRING ZETTEL

    public IEnumerator TranslateStringZettel(string ToBeTranslated, string Was){ //TORF Befehl
        // Besides the text, the key used is stored in Vorne_CodierteForm or Hinten_CodierteForm of
        // Zettel, on both the local and the DeepL path.
        if(ToBeTranslated != ""){

            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            string codierteForm = Codiert(ToBeTranslated) + "d";
            Debug.Log("TranslateX TranslateStringZettel Codierte Form = " + codierteForm);

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX TranslateStringZettel SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){

                if(Was == "OR_Text_Vorne"){
                    transform.GetComponent<Zettel>().TR_Text_Vorne = TempÜbersetzung;
                    transform.GetComponent<Zettel>().Vorne_CodierteForm = codierteForm;
                }
                if(Was == "OR_Text_Hinten"){
                    transform.GetComponent<Zettel>().TR_Text_Hinten = TempÜbersetzung;
                    transform.GetComponent<Zettel>().Hinten_CodierteForm = codierteForm;
                }
                
                Debug.Log(this.gameObject.name + ": TranslateX: TranslateStringZettel lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: TranslateStringZettel lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: TranslateStringZettel FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: TranslateStringZettel FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: TranslateStringZettel FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: TranslateStringZettel FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(Was == "OR_Text_Vorne"){
                        transform.GetComponent<Zettel>().TR_Text_Vorne = tempFinalerString;
                        transform.GetComponent<Zettel>().Vorne_CodierteForm = codierteForm;
                    }
                    if(Was == "OR_Text_Hinten"){
                        transform.GetComponent<Zettel>().TR_Text_Hinten = tempFinalerString;
                        transform.GetComponent<Zettel>().Hinten_CodierteForm = codierteForm;
                    }
                }
            }
        }
        yield return null;
    }



    //STRING YESNO

    public IEnumerator TranslateStringYesNo(string ToBeTranslated, string YesNo){ //TORF Befehl
        // Fills JA or NEIN on fortschritt for the selectors "yes" and "no"; the comparison is
        // case-sensitive, so "Yes" stores nothing.
        if(ToBeTranslated != ""){

            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            string codierteForm = Codiert(ToBeTranslated) + "d";

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                
                if(YesNo == "yes"){
                    transform.GetComponent<fortschritt>().JA = TempÜbersetzung;
                }
                if(YesNo == "no"){
                    transform.GetComponent<fortschritt>().NEIN = TempÜbersetzung;
                }
                
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(YesNo == "yes"){
                        transform.GetComponent<fortschritt>().JA = tempFinalerString;
                    }
                    if(YesNo == "no"){
                        transform.GetComponent<fortschritt>().NEIN = tempFinalerString;
                    }
                }
            }
        }
        yield return null;
    }

    //STRING MODE KAUFEN

    public IEnumerator TranslateStringModeKaufen(string ToBeTranslated, string Was){ //TORF Befehl
        // Fills Kaufen, Benutzt or imBesitz on KleidungKaufen for the selectors "buy", "used" and
        // "wear".
        if(ToBeTranslated != ""){
            string Sprache = "";
            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            yield return new WaitForEndOfFrame();
            string codierteForm = Codiert(ToBeTranslated) + "d";
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                
                if(Was == "buy"){
                    transform.GetComponent<KleidungKaufen>().Kaufen = TempÜbersetzung;
                }
                if(Was == "used"){
                    transform.GetComponent<KleidungKaufen>().Benutzt = TempÜbersetzung;
                }
                if(Was == "wear"){
                    transform.GetComponent<KleidungKaufen>().imBesitz = TempÜbersetzung;
                }
                
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    // One extra frame passes here between starting the upload and storing the
                    // text.
                    yield return new WaitForEndOfFrame();
                    if(Was == "buy"){
                        transform.GetComponent<KleidungKaufen>().Kaufen = tempFinalerString;
                    }
                    if(Was == "used"){
                        transform.GetComponent<KleidungKaufen>().Benutzt = tempFinalerString;
                    }
                    if(Was == "wear"){
                        transform.GetComponent<KleidungKaufen>().imBesitz = tempFinalerString;
                    }
                }
            }
        }
        yield return null;
    }

    //STRING Options_Grafik

    public IEnumerator TranslateStringOptions(string ToBeTranslated, string Was){ //TORF Befehl
        // Fills six quality-slider labels and five shadow-slider labels of Optionen_Grafik; Was is
        // the field name with OR_ in place of TR_.
        if(ToBeTranslated != ""){

            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            string codierteForm = Codiert(ToBeTranslated) + "d";

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                

                if(Was == "OR_SliderGra_SehrNiedrig"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGra_SehrNiedrig = TempÜbersetzung;
                }
                if(Was == "OR_SliderGra_Niedrig"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Niedrig = TempÜbersetzung;
                }
                if(Was == "OR_SliderGra_Mittel"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Mittel = TempÜbersetzung;
                }
                if(Was == "OR_SliderGra_Hoch"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Hoch = TempÜbersetzung;
                }
                if(Was == "OR_SliderGra_SehrHoch"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGra_SehrHoch = TempÜbersetzung;
                }
                if(Was == "OR_SliderGra_Ultra"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Ultra = TempÜbersetzung;
                }


                if(Was == "OR_SliderGraSchatten_Aus"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Aus = TempÜbersetzung;
                }
                if(Was == "OR_SliderGraSchatten_Niedrig"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Niedrig = TempÜbersetzung;
                }
                if(Was == "OR_SliderGraSchatten_Mittel"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Mittel = TempÜbersetzung;
                }
                if(Was == "OR_SliderGraSchatten_Hoch"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Hoch = TempÜbersetzung;
                }
                if(Was == "OR_SliderGraSchatten_SehrHoch"){
                    transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_SehrHoch = TempÜbersetzung;
                }
                
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);

            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    Debug.Log("Pre EintragInDatenbank Count");
                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(Was == "OR_SliderGra_SehrNiedrig"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGra_SehrNiedrig = tempFinalerString;
                    }
                    if(Was == "OR_SliderGra_Niedrig"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Niedrig = tempFinalerString;
                    }
                    if(Was == "OR_SliderGra_Mittel"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Mittel = tempFinalerString;
                    }
                    if(Was == "OR_SliderGra_Hoch"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Hoch = tempFinalerString;
                    }
                    if(Was == "OR_SliderGra_SehrHoch"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGra_SehrHoch = tempFinalerString;
                    }
                    if(Was == "OR_SliderGra_Ultra"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGra_Ultra = tempFinalerString;
                    }


                    if(Was == "OR_SliderGraSchatten_Aus"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Aus = tempFinalerString;
                    }
                    if(Was == "OR_SliderGraSchatten_Niedrig"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Niedrig = tempFinalerString;
                    }
                    if(Was == "OR_SliderGraSchatten_Mittel"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Mittel = tempFinalerString;
                    }
                    if(Was == "OR_SliderGraSchatten_Hoch"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_Hoch = tempFinalerString;
                    }
                    if(Was == "OR_SliderGraSchatten_SehrHoch"){
                        transform.GetComponent<Optionen_Grafik>().TR_SliderGraSchatten_SehrHoch = tempFinalerString;
                    }
                }
            }
        }
        yield return null;
    }


    /// <summary>
    /// Shows a hover label through the player's HoverTextSchrift.CreateSchrift instead of storing a
    /// field. An empty source with Geld 0 shows an empty label; with any other Geld nothing is
    /// shown.
    /// </summary>
    public IEnumerator TranslateStringTMProHover(string ToBeTranslated, GameObject SpielerObj, GameObject AngegucktesObj, int Geld){
        
        if(ToBeTranslated == ""){
            if(Geld == 0){
                SpielerObj.transform.GetComponent<HoverTextSchrift>().CreateSchrift("", AngegucktesObj);
            }
        }else{
            string Sprache = "";

            Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");
            
            yield return new WaitForEndOfFrame();

            // No suffix here, so the key matches the one TranslateX builds for the same text.
            string codierteForm = Codiert(ToBeTranslated);

            yield return new WaitForEndOfFrame();

            string TempÜbersetzung = LocalizationText.GetText(codierteForm);

            yield return new WaitForEndOfFrame();

            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung);
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                if(Geld == 0){
                    SpielerObj.transform.GetComponent<HoverTextSchrift>().CreateSchrift(TempÜbersetzung, AngegucktesObj);
                }else{
                    // A nonzero Geld is appended: a translation Lamp with Geld 25 becomes Lamp
                    // (25,-).
                    string MoneyTotal = TempÜbersetzung + " (" + Geld + ",-)";
                    SpielerObj.transform.GetComponent<HoverTextSchrift>().CreateSchrift(MoneyTotal, AngegucktesObj);
                }
                
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm);
                }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm);
                yield return new WaitForEndOfFrame();
                
                Debug.Log("deepl_integration string test: FrageBeiDeepL gestartet durch Objekt: " + this.transform.gameObject.name);

                string url = "https://api.deepl.com/v2/translate?auth_key=" + DeepLAuthKey + "&text=" + UnityWebRequest.EscapeURL(ToBeTranslated) + "&target_lang=" + Sprache;
                using (UnityWebRequest webRequestDeepL = UnityWebRequest.Get(url)){
                    yield return webRequestDeepL.SendWebRequest();
                                    
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: URL: " + url.Replace(DeepLAuthKey, "***") + " (Codierung " + codierteForm + ")");
                    Debug.Log("deepl_integration string test: FrageBeiDeepL: Text: " + webRequestDeepL.downloadHandler.text + " (Codierung " + codierteForm + ")");
                                    
                    string tempÜbersetzung = webRequestDeepL.downloadHandler.text;
                    // On failure no label is created at all.
                    if(webRequestDeepL.result != UnityWebRequest.Result.Success){ Debug.Log(webRequestDeepL.error); yield break; }
                    string ErsterTeil = tempÜbersetzung.Substring(0, 58);
                    string ZwischenTeil = tempÜbersetzung.Replace(ErsterTeil, ""); 
                    string ZweiterTeil = ZwischenTeil.Substring(0, ZwischenTeil.Length - 4); 
                    string tempFinalerString = Regex.Unescape(ZweiterTeil);

                    Debug.Log("deepl_integration string test: FrageBeiDeepL: final: " + tempFinalerString + " (Codierung " + codierteForm + ")");
                    TextAusDeepLGeholt = true;

                    StartCoroutine(EintragInDatenbank(ToBeTranslated, tempFinalerString, Sprache, codierteForm));

                    if(Geld == 0){
                        SpielerObj.transform.GetComponent<HoverTextSchrift>().CreateSchrift(tempFinalerString, AngegucktesObj);
                    }else{
                        string MoneyTotalFin = tempFinalerString + " (" + Geld + ",-)";
                        SpielerObj.transform.GetComponent<HoverTextSchrift>().CreateSchrift(MoneyTotalFin, AngegucktesObj);
                    }
                }
            }
        }
        yield return null;
    }

    //Diese Funktion sucht die Übersetzung in der lokalen Sprachressource und fragt sonst bei DeepL
    public IEnumerator TranslateX(string ToBeTranslated){

        // Lookup path used by Update: local resource first, DeepL through FrageBeiDeepL on a miss.
        Debug.Log(this.gameObject.name + ": TranslateX: ToBeTranslated: " + ToBeTranslated);

        // Blocks further starts from Update while this routine runs; the flag drops as soon as
        // FrageBeiDeepL has been started, not when its reply arrives.
        TranslateXLäuft = true;

        if(ToBeTranslated == ""){
            // SetzeText ignores empty text, so this call only logs and the displayed text stays
            // unchanged.
            SetzeText("", "");
        }else{
            string Sprache = DataToSave.Load("Spiel_Sprache_Kurz", "EN");

            LocalizationText.SetLanguage(Sprache);
            string codierteForm = Codiert(ToBeTranslated);
            yield return new WaitForEndOfFrame();
            string TempÜbersetzung = LocalizationText.GetText(codierteForm);
            yield return new WaitForEndOfFrame();
            Debug.Log("TranslateX SprachenRes GetText Übersetzung für " + codierteForm + " : " + TempÜbersetzung + " (Sprache: " + Sprache + " , LocalizationText.GetLanguage(): " + LocalizationText.GetLanguage() + ") (vom Objekt: " + this.transform.gameObject.name + ")");
            if(TempÜbersetzung != "KeineÜbersetzungVorhanden"){
                // A local hit sets the text and ÜbersetzungSprache at once, with no network
                // traffic.
                SetzeText(TempÜbersetzung, Sprache);
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung gefunden. Frage nicht bei Deepl: " + codierteForm + " - Original: " + ToBeTranslated);
            }else{
                Debug.Log(this.gameObject.name + ": TranslateX: lokale Übersetzung NICHT gefunden. Frage bei Deepl: " + codierteForm + " - Original: " + ToBeTranslated);
                // Started without waiting; FrageBeiDeepL calls SetzeText itself once the reply is
                // parsed.
                StartCoroutine(FrageBeiDeepL(ToBeTranslated, Sprache));
            }
            yield return null;
        }

        // Reached after an empty source and after both lookup outcomes, so the flag is cleared on
        // each path through this routine.
        TranslateXLäuft = false;
        yield break;
    }

	/// <summary>
	/// Connection string for a local SQLite file named Sprachen.db, in the URI=file form used with
	/// Mono.Data.Sqlite.
	/// </summary>
	public string dbName = "URI=file:Sprachen.db";

}
