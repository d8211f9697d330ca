/*
 * Fills two parallel lists at start: numeric creature type codes and their display names, in the
 * same order. The names are added as options to the dropdown. When KreaturEinstellen is called,
 * the dropdown selection picks the matching code, which is parsed and written to the GeistCreator
 * component's Typ on the referenced object. Both lists must stay aligned index for index, or a
 * name would select the wrong code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreatureAdmin : MonoBehaviour
{
    public List<string> AlleTypen;
    public List<string> AlleTypenString;
    public GameObject GeistCreatorGO;
    public Dropdown Drop;

    void Start()
    {
        // The codes are not consecutive, so a code cannot be derived from a list position. Each
        // entry here must sit at the same index as its name below.
        AlleTypen.Add("1");         //Geist
        AlleTypen.Add("3");         //Dschinn
        AlleTypen.Add("5");         //Nonne
        AlleTypen.Add("8");         //Nachtmahr
        AlleTypen.Add("6");         //Dämon
        AlleTypen.Add("9");         //Polter
        AlleTypen.Add("11");        //Wiedergänger
        AlleTypen.Add("13");        //Shojo
        AlleTypen.Add("14");        //Yuki Onna
        AlleTypen.Add("15");        //Banshee
        AlleTypen.Add("17");        //Buruburu
        AlleTypen.Add("20");        //Domowoj
        AlleTypen.Add("22");        //Baba Yaga
        AlleTypen.Add("24");        //Drak
        AlleTypen.Add("26");        //Phantom
        AlleTypen.Add("28");        //Formwandler
        AlleTypen.Add("30");        //Arachne
        AlleTypen.Add("32");        //Ghul

        AlleTypenString.Add("Geist");          
        AlleTypenString.Add("Dschinn");
        AlleTypenString.Add("Nonne");
        AlleTypenString.Add("Nachtmahr");
        AlleTypenString.Add("Dämon");
        AlleTypenString.Add("Polter");
        AlleTypenString.Add("Wiedergänger");
        AlleTypenString.Add("Shojo");
        AlleTypenString.Add("Yuki Onna");
        AlleTypenString.Add("Banshee");         
        AlleTypenString.Add("Buruburu");
        AlleTypenString.Add("Domowoj");
        AlleTypenString.Add("Baba Yaga");
        AlleTypenString.Add("Drak");
        AlleTypenString.Add("Phantom");          
        AlleTypenString.Add("Formwandler");
        AlleTypenString.Add("Arachne");
        AlleTypenString.Add("Ghul");
        // AddOptions appends after any options the dropdown already holds.
        Drop.AddOptions(AlleTypenString);
    }

    public void KreaturEinstellen()
    {
        // The dropdown value is shifted down by one before indexing. For example, value 2 reads
        // AlleTypen[1], "3", so Typ becomes 3. A value of 0 gives index -1, and the list indexer
        // throws for that.
        GeistCreatorGO.transform.GetComponent<GeistCreator>().Typ = int.Parse(AlleTypen[Drop.value - 1]);
    }

}
