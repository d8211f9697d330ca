/*
 * On the master client, draws five first-name and surname pairs for five graves, picks one pair as
 * the creature's true name and a different pair as a decoy, then spawns the creature of the type
 * set in Typ. The gender is rolled in WarteDannNeuesGeschlecht and applied through RPC_Geschlecht,
 * which makes the master run ChooseNames. ChooseNames sends the result to every client through
 * RPC_SaveNames; a non-master also asks once through HostNachNamenFragen, and RPC_FrageHost makes
 * the master resend. Each frame, every client copies the Random_ pairs onto the graves and the
 * true and decoy names onto the notes. Names must be drawn before the spawn, because ChooseNames
 * returns at once while Geist is set.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Every RPC goes through the PhotonView on this same GameObject, so the object must carry one.
/// Start keeps it alive across scene loads, so the same instance and all its fields outlive each
/// level.
/// </summary>
public class GeistCreator : MonoBehaviour
{
    /// <summary>
    /// Spawn point. Update looks it up by the object name "SpawnGhost" only in non-menu scenes, and
    /// uses its position both to place the creature and to set its facing.
    /// </summary>
    public GameObject SpawnGhost;
    /// <summary>
    /// On the master this is the object returned by PhotonNetwork.Instantiate. On other clients the
    /// rename, type and difficulty RPCs fill it by looking up the tag "Geist". While it is set,
    /// ChooseNames returns at once and Update spawns nothing.
    /// </summary>
    public GameObject Geist;// ist derzeit nicht vorhanden, wird aber via rpc sichtbar gemacht wenn die zeit gekommen ist

    /// <summary>
    /// Selects the spawn branch in Update. 5, 14, 22 and 30 force gender 0; 8, 20, 24, 26 and 32
    /// force gender 1; 1, 3, 6, 9, 10, 11, 13, 15, 17 and 28 keep the rolled gender. Any other
    /// value spawns nothing.
    /// </summary>
    public int Typ;

    /// <summary>
    /// With 0, ChooseNames draws first names from the W_ list; with 1, from the M_ list. With any
    /// other value no first names are drawn, and the Random_Vorname fields keep their old contents.
    /// </summary>
    public int ZufallGeschlecht;
    public int ZufallGeschlecht_Buffer;

    public string Level;

    // Namenslisten

    public List<string> M_Vornamen_Liste_Original;
    /// <summary>
    /// Source lists that Fill_Original refills. ChooseNames removes entries from them while it
    /// runs, because the _Strip fields point at these same lists. Update's gender checks need them
    /// full, and need the M_ and W_ lists to share no first name.
    /// </summary>
    public List<string> W_Vornamen_Liste_Original;
    public List<string> Nachnamen_Liste_Original;
    /// <summary>
    /// Sizes of the three source lists, taken at the end of each Fill_Original. With the names it
    /// adds they are 18, 18 and 29.
    /// </summary>
    public int M_Vornamen_Liste_Original_Count;
    public int W_Vornamen_Liste_Original_Count;
    public int Nachnamen_Liste_Original_Count;

    /// <summary>
    /// These are given the Original lists themselves, not copies. Every RemoveAt through a _Strip
    /// field therefore shrinks the matching Original list until Fill_Original clears and refills
    /// it.
    /// </summary>
    public List<string> M_Vornamen_Liste_Strip;
    public List<string> W_Vornamen_Liste_Strip;
    public List<string> Nachnamen_Liste_Strip;

    /// <summary>
    /// The five first names and five surnames in grave order, as last received by RPC_SaveNames.
    /// Each call clears and refills them.
    /// </summary>
    public List<string> Auswahl_Vorname;
    public List<string> Auswahl_Nachname;

    /// <summary>
    /// Grave k shows Random_Vorname_k together with Random_Nachname_k, and Update copies pair k to
    /// Grab_k. The five first names are distinct, and so are the five surnames, because each one is
    /// removed from its list once drawn.
    /// </summary>
    public string Random_Vorname_1;
    public string Random_Vorname_2;
    public string Random_Vorname_3;
    public string Random_Vorname_4;
    public string Random_Vorname_5;

    public string Random_Nachname_1;
    public string Random_Nachname_2;
    public string Random_Nachname_3;
    public string Random_Nachname_4;
    public string Random_Nachname_5;

    /// <summary>
    /// The true name and the decoy name are each one of the five grave pairs. The decoy is always a
    /// different grave from the true one. Update copies all four fields to the ZettelMaster
    /// component.
    /// </summary>
    public string RichtigerVorname;
    public string FakeVorname;
    public string RichtigerNachname;
    public string FakeNachname;

    /// <summary>
    /// Set to true once the master has passed the spawn step in a game scene. Back in a menu scene
    /// it triggers one new gender roll and is then cleared.
    /// </summary>
    public bool NamenBereitsErstellt;
    public bool NamenVomHostGeholt;// wenn man kein MasterClient ist, prüft der Geist ob er namen vom hot geholt hat. wenn nicht, wird das eine sache der zeit

    /// <summary>
    /// Looked up in Update by the object names "Gräber" and "AlleZettel" whenever null. Their
    /// NamenSammlung and ZettelMaster components receive the names.
    /// </summary>
    public GameObject GrabMaster;
    public GameObject ZettelMaster;

    /// <summary>
    /// Reaches every client through a buffered RPC sent right after the spawn.
    /// </summary>
    public int SchwierigkeitsGrad;// wird an Geist weitergegeben

    /// <summary>
    /// Resets the three source lists to their fixed contents. Each list is cleared before the adds,
    /// so repeated calls never duplicate entries. The clear also affects the _Strip fields, which
    /// point at the same lists. Start calls this, and so does the end of ChooseNames, to undo its
    /// removals.
    /// </summary>
    public void Fill_Original()
    {
        M_Vornamen_Liste_Original.Clear();
        W_Vornamen_Liste_Original.Clear();
        Nachnamen_Liste_Original.Clear();
        M_Vornamen_Liste_Original.Add("Andre");
        M_Vornamen_Liste_Original.Add("Dennis");
        M_Vornamen_Liste_Original.Add("Alexander");
        M_Vornamen_Liste_Original.Add("Marcel");
        M_Vornamen_Liste_Original.Add("Eduard");
        M_Vornamen_Liste_Original.Add("Tim");
        M_Vornamen_Liste_Original.Add("Enrico");
        M_Vornamen_Liste_Original.Add("Timo");
        M_Vornamen_Liste_Original.Add("Jonas");
        M_Vornamen_Liste_Original.Add("Dieter");
        M_Vornamen_Liste_Original.Add("Georg");
        M_Vornamen_Liste_Original.Add("Friedrich");
        M_Vornamen_Liste_Original.Add("Theodor");
        M_Vornamen_Liste_Original.Add("Sascha");
        M_Vornamen_Liste_Original.Add("Heinrich");
        M_Vornamen_Liste_Original.Add("Paul");
        M_Vornamen_Liste_Original.Add("Max");
        M_Vornamen_Liste_Original.Add("Arthur");

        W_Vornamen_Liste_Original.Add("Marie");
        W_Vornamen_Liste_Original.Add("Katharina");
        W_Vornamen_Liste_Original.Add("Kristina");
        W_Vornamen_Liste_Original.Add("Laura");
        W_Vornamen_Liste_Original.Add("Anna");
        W_Vornamen_Liste_Original.Add("Angela");
        W_Vornamen_Liste_Original.Add("Valentina");
        W_Vornamen_Liste_Original.Add("Vera");
        W_Vornamen_Liste_Original.Add("Susanne");
        W_Vornamen_Liste_Original.Add("Julia");
        W_Vornamen_Liste_Original.Add("Lena");
        W_Vornamen_Liste_Original.Add("Paula");
        W_Vornamen_Liste_Original.Add("Sonja");
        W_Vornamen_Liste_Original.Add("Claudia");
        W_Vornamen_Liste_Original.Add("Christine");
        W_Vornamen_Liste_Original.Add("Tanja");
        W_Vornamen_Liste_Original.Add("Anja");
        W_Vornamen_Liste_Original.Add("Nicole");
        

        Nachnamen_Liste_Original.Add("Henne");
        Nachnamen_Liste_Original.Add("Hupp");
        Nachnamen_Liste_Original.Add("Kelbach");
        Nachnamen_Liste_Original.Add("Schmidt");
        Nachnamen_Liste_Original.Add("Rossius");
        Nachnamen_Liste_Original.Add("Kellermann");
        Nachnamen_Liste_Original.Add("Schuster");
        Nachnamen_Liste_Original.Add("Weidinger");
        Nachnamen_Liste_Original.Add("Vogt");
        Nachnamen_Liste_Original.Add("Meier");
        Nachnamen_Liste_Original.Add("Hartwig");
        Nachnamen_Liste_Original.Add("Lehnert");
        Nachnamen_Liste_Original.Add("Sievers");
        Nachnamen_Liste_Original.Add("Rauch");
        Nachnamen_Liste_Original.Add("Quast");
        Nachnamen_Liste_Original.Add("Rhode");
        Nachnamen_Liste_Original.Add("Brock");
        Nachnamen_Liste_Original.Add("Reuss");
        Nachnamen_Liste_Original.Add("Enkelmann");
        Nachnamen_Liste_Original.Add("Wagner");
        Nachnamen_Liste_Original.Add("Arens");
        Nachnamen_Liste_Original.Add("Teichert");
        Nachnamen_Liste_Original.Add("Liebich");
        Nachnamen_Liste_Original.Add("Heck");
        Nachnamen_Liste_Original.Add("Hiller");
        Nachnamen_Liste_Original.Add("Nowack");
        Nachnamen_Liste_Original.Add("Lessing");
        Nachnamen_Liste_Original.Add("Bader");
        Nachnamen_Liste_Original.Add("Meinhof");



        M_Vornamen_Liste_Strip = M_Vornamen_Liste_Original;
        W_Vornamen_Liste_Strip = W_Vornamen_Liste_Original;
        Nachnamen_Liste_Strip = Nachnamen_Liste_Original;

        M_Vornamen_Liste_Original_Count = M_Vornamen_Liste_Original.Count;
        W_Vornamen_Liste_Original_Count = W_Vornamen_Liste_Original.Count;
        Nachnamen_Liste_Original_Count = Nachnamen_Liste_Original.Count;
    }

    /// <summary>
    /// Master-side draw. It takes five distinct first names from the list chosen by
    /// ZufallGeschlecht and five distinct surnames, then picks a true pair and a decoy pair among
    /// them, and sends everything to all clients, buffered. Each list needs at least five entries
    /// or the indexing fails; the source lists hold 18, 18 and 29.
    /// </summary>
    public void ChooseNames()
    {
        // A spawned creature already carries the true name; new names would be on no grave.
        if (Geist != null) return;
        // Aliased again on every call, so the draws below remove entries from the source lists.
        // Fill_Original at the end puts the removed names back.
        M_Vornamen_Liste_Strip = M_Vornamen_Liste_Original;
        W_Vornamen_Liste_Strip = W_Vornamen_Liste_Original;
        Nachnamen_Liste_Strip = Nachnamen_Liste_Original;

        // Each draw picks an index with Unity's integer Random.Range, whose upper bound is
        // exclusive, then removes that entry, so no name repeats. For example, with 18 names the
        // first index is 0 to 17, and the second is 0 to 16 over the names that are left.
        if (ZufallGeschlecht == 0)
        {
            int I_Vorname_1 = Random.Range(0, W_Vornamen_Liste_Strip.Count);
            Random_Vorname_1 = W_Vornamen_Liste_Strip[I_Vorname_1];
            W_Vornamen_Liste_Strip.RemoveAt(I_Vorname_1);
            int I_Vorname_2 = Random.Range(0, W_Vornamen_Liste_Strip.Count);
            Random_Vorname_2 = W_Vornamen_Liste_Strip[I_Vorname_2];
            W_Vornamen_Liste_Strip.RemoveAt(I_Vorname_2);
            int I_Vorname_3 = Random.Range(0, W_Vornamen_Liste_Strip.Count);
            Random_Vorname_3 = W_Vornamen_Liste_Strip[I_Vorname_3];
            W_Vornamen_Liste_Strip.RemoveAt(I_Vorname_3);
            int I_Vorname_4 = Random.Range(0, W_Vornamen_Liste_Strip.Count);
            Random_Vorname_4 = W_Vornamen_Liste_Strip[I_Vorname_4];
            W_Vornamen_Liste_Strip.RemoveAt(I_Vorname_4);
            int I_Vorname_5 = Random.Range(0, W_Vornamen_Liste_Strip.Count);
            Random_Vorname_5 = W_Vornamen_Liste_Strip[I_Vorname_5];
            W_Vornamen_Liste_Strip.RemoveAt(I_Vorname_5);
        }
        // The same draw from the M_ list. For gender 0 or 1, exactly one of the two blocks runs.
        if (ZufallGeschlecht == 1)
        {
            int I_Vorname_1 = Random.Range(0, M_Vornamen_Liste_Strip.Count);
            Random_Vorname_1 = M_Vornamen_Liste_Strip[I_Vorname_1];
            M_Vornamen_Liste_Strip.RemoveAt(I_Vorname_1);
            int I_Vorname_2 = Random.Range(0, M_Vornamen_Liste_Strip.Count);
            Random_Vorname_2 = M_Vornamen_Liste_Strip[I_Vorname_2];
            M_Vornamen_Liste_Strip.RemoveAt(I_Vorname_2);
            int I_Vorname_3 = Random.Range(0, M_Vornamen_Liste_Strip.Count);
            Random_Vorname_3 = M_Vornamen_Liste_Strip[I_Vorname_3];
            M_Vornamen_Liste_Strip.RemoveAt(I_Vorname_3);
            int I_Vorname_4 = Random.Range(0, M_Vornamen_Liste_Strip.Count);
            Random_Vorname_4 = M_Vornamen_Liste_Strip[I_Vorname_4];
            M_Vornamen_Liste_Strip.RemoveAt(I_Vorname_4);
            int I_Vorname_5 = Random.Range(0, M_Vornamen_Liste_Strip.Count);
            Random_Vorname_5 = M_Vornamen_Liste_Strip[I_Vorname_5];
            M_Vornamen_Liste_Strip.RemoveAt(I_Vorname_5);
        }

        // Surnames are drawn the same way for either gender. 29 entries leave 24 after five draws.
        int I_Nachname_1 = Random.Range(0, Nachnamen_Liste_Strip.Count);
        Random_Nachname_1 = Nachnamen_Liste_Strip[I_Nachname_1];
        Nachnamen_Liste_Strip.RemoveAt(I_Nachname_1);
        int I_Nachname_2 = Random.Range(0, Nachnamen_Liste_Strip.Count);
        Random_Nachname_2 = Nachnamen_Liste_Strip[I_Nachname_2];
        Nachnamen_Liste_Strip.RemoveAt(I_Nachname_2);
        int I_Nachname_3 = Random.Range(0, Nachnamen_Liste_Strip.Count);
        Random_Nachname_3 = Nachnamen_Liste_Strip[I_Nachname_3];
        Nachnamen_Liste_Strip.RemoveAt(I_Nachname_3);
        int I_Nachname_4 = Random.Range(0, Nachnamen_Liste_Strip.Count);
        Random_Nachname_4 = Nachnamen_Liste_Strip[I_Nachname_4];
        Nachnamen_Liste_Strip.RemoveAt(I_Nachname_4);
        int I_Nachname_5 = Random.Range(0, Nachnamen_Liste_Strip.Count);
        Random_Nachname_5 = Nachnamen_Liste_Strip[I_Nachname_5];
        Nachnamen_Liste_Strip.RemoveAt(I_Nachname_5);

        // Rebuilds the picks in grave order, so index k is grave k+1 in both lists. The two lists
        // therefore stay aligned pair by pair.
        List<string> Vorname_Liste = new List<string>();
        Vorname_Liste.Add(Random_Vorname_1);
        Vorname_Liste.Add(Random_Vorname_2);
        Vorname_Liste.Add(Random_Vorname_3);
        Vorname_Liste.Add(Random_Vorname_4);
        Vorname_Liste.Add(Random_Vorname_5);
        List<string> Nachname_Liste = new List<string>();
        Nachname_Liste.Add(Random_Nachname_1);
        Nachname_Liste.Add(Random_Nachname_2);
        Nachname_Liste.Add(Random_Nachname_3);
        Nachname_Liste.Add(Random_Nachname_4);
        Nachname_Liste.Add(Random_Nachname_5);

        // Picks the true grave at random, then the decoy from the other four. IndexOf finds the
        // intended position because the five first names are distinct. Example: the picks are A,
        // B, C, D, E. Range(0,5) gives 2, so the true name is C at index 2, and the list becomes
        // A, B, D, E. Range(0,4) then gives 3, so the decoy is E at index 3 of the shortened list.
        RichtigerVorname = Vorname_Liste[(Random.Range(0, Vorname_Liste.Count))];
        int IndexVon_RichtigerVorname = Vorname_Liste.IndexOf(RichtigerVorname);
        Vorname_Liste.RemoveAt(Vorname_Liste.IndexOf(RichtigerVorname));
        FakeVorname = Vorname_Liste[(Random.Range(0, Vorname_Liste.Count))];
        int IndexVon_FakeVorname = Vorname_Liste.IndexOf(FakeVorname);
        Vorname_Liste.RemoveAt(Vorname_Liste.IndexOf(FakeVorname));

        // The surname at the true first name's index belongs to the same grave. Removing it
        // shortens the surname list at that same position, so the decoy's index, taken from the
        // shortened first-name list, points at the surname of the decoy's own grave. In the
        // example: the true surname is c at index 2, the list becomes a, b, d, e, and index 3
        // gives e.
        RichtigerNachname = Nachname_Liste[IndexVon_RichtigerVorname];
        Debug.Log("Namensfestlegung: x1. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
        Nachname_Liste.RemoveAt(Nachname_Liste.IndexOf(RichtigerNachname));
        FakeNachname = Nachname_Liste[IndexVon_FakeVorname];
        Nachname_Liste.RemoveAt(Nachname_Liste.IndexOf(FakeNachname));



        // Buffered and routed through the server, so the master receives it too and clients that
        // join later replay it. The argument order is grave first names 1 to 5, grave surnames 1
        // to 5, then true and decoy names; it matches the parameters of RPC_SaveNames.
        GetComponent<PhotonView>().RPC("RPC_SaveNames", RpcTarget.AllBufferedViaServer, Random_Vorname_1, Random_Vorname_2, Random_Vorname_3, Random_Vorname_4, Random_Vorname_5, Random_Nachname_1, Random_Nachname_2, Random_Nachname_3, Random_Nachname_4, Random_Nachname_5, RichtigerVorname, FakeVorname, RichtigerNachname, FakeNachname);

        // Undoes the removals made through the _Strip aliases, because Update's gender checks look
        // names up in the full source lists.
        Fill_Original();
    }

    /// <summary>
    /// A non-master asks for the current names. The flag is set as soon as the unbuffered request
    /// goes out, so Update asks only once per instance and does not wait for a reply.
    /// </summary>
    public void HostNachNamenFragen()
    {
        GetComponent<PhotonView>().RPC("RPC_FrageHost", RpcTarget.AllViaServer);
        NamenVomHostGeholt = true;
    }

    /// <summary>
    /// Reaches every client, but only the master answers. It resends its current fields,
    /// unbuffered, to everyone, so other clients overwrite their fields with the master's values
    /// through RPC_SaveNames.
    /// </summary>
    [PunRPC]
    public void RPC_FrageHost()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            GetComponent<PhotonView>().RPC("RPC_SaveNames", RpcTarget.AllViaServer, Random_Vorname_1, Random_Vorname_2, Random_Vorname_3, Random_Vorname_4, Random_Vorname_5, Random_Nachname_1, Random_Nachname_2, Random_Nachname_3, Random_Nachname_4, Random_Nachname_5, RichtigerVorname, FakeVorname, RichtigerNachname, FakeNachname);
        }
    }

    /// <summary>
    /// Stores a name set on this client. Each Auswahl list is cleared before it is refilled, so it
    /// holds exactly the five values of the latest call. The Random_ fields are then read back from
    /// those lists by index, and the four true and decoy fields come straight from the last
    /// parameters.
    /// </summary>
    [PunRPC]
    public void RPC_SaveNames(string Vorname_1, string Vorname_2, string Vorname_3, string Vorname_4, string Vorname_5, string Nachname_1, string Nachname_2, string Nachname_3, string Nachname_4, string Nachname_5, string RichtigerVornameRPC, string FakeVornameRPC, string RichtigerNachnameRPC, string FakeNachnameRPC)
    {
        Auswahl_Vorname.Clear();
        Auswahl_Vorname.Add(Vorname_1);
        Auswahl_Vorname.Add(Vorname_2);
        Auswahl_Vorname.Add(Vorname_3);
        Auswahl_Vorname.Add(Vorname_4);
        Auswahl_Vorname.Add(Vorname_5);

        Auswahl_Nachname.Clear();
        Auswahl_Nachname.Add(Nachname_1);
        Auswahl_Nachname.Add(Nachname_2);
        Auswahl_Nachname.Add(Nachname_3);
        Auswahl_Nachname.Add(Nachname_4);
        Auswahl_Nachname.Add(Nachname_5);

        Random_Vorname_1 = Auswahl_Vorname[0];
        Random_Vorname_2 = Auswahl_Vorname[1];
        Random_Vorname_3 = Auswahl_Vorname[2];
        Random_Vorname_4 = Auswahl_Vorname[3];
        Random_Vorname_5 = Auswahl_Vorname[4];

        Random_Nachname_1 = Auswahl_Nachname[0];
        Random_Nachname_2 = Auswahl_Nachname[1];
        Random_Nachname_3 = Auswahl_Nachname[2];
        Random_Nachname_4 = Auswahl_Nachname[3];
        Random_Nachname_5 = Auswahl_Nachname[4];

        RichtigerVorname = RichtigerVornameRPC;
        FakeVorname = FakeVornameRPC;
        RichtigerNachname = RichtigerNachnameRPC;
        FakeNachname = FakeNachnameRPC;

        Debug.Log("Namensfestlegung: x2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);

    }
    /// <summary>
    /// Runs once per instance. It keeps the object across scene loads, fills the source lists, and
    /// starts the first gender roll, which does something only on the master.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Fill_Original();
        StartCoroutine(WarteDannNeuesGeschlecht(1));

    }

    /// <summary>
    /// Applies a gender sent by the master. Writing the buffer as well keeps Update's mismatch
    /// check from rolling again. The master redraws names here, which takes effect only while no
    /// creature exists.
    /// </summary>
    [PunRPC]
    public void RPC_Geschlecht(int RPC_ZufallGeschlecht)
    {
        ZufallGeschlecht = RPC_ZufallGeschlecht;
        ZufallGeschlecht_Buffer = RPC_ZufallGeschlecht;
        if (PhotonNetwork.IsMasterClient)
        {

            ChooseNames();
        }
    }

    /// <summary>
    /// Sent buffered after the spawn. Clients that hold no reference look the creature up by its
    /// tag first, then the object is renamed "Geist".
    /// </summary>
    [PunRPC]
    public void RPC_RenameGhost()
    {

        if (Geist == null) { Geist = GameObject.FindGameObjectWithTag("Geist").transform.gameObject; }
        Geist.name = "Geist";


    }

    /// <summary>
    /// Sets the type string on the creature's Geist component, then calls its
    /// BefehlZu_RPC_GeistEigenschaften. The tag lookup covers clients that do not hold the spawned
    /// object yet.
    /// </summary>
    [PunRPC]
    public void RPC_GeistTyp(string GeistTyp)
    {
        if (Geist == null) { Geist = GameObject.FindGameObjectWithTag("Geist").transform.gameObject; }
        Geist.transform.GetComponent<Geist>().Geist_Typ = GeistTyp;
        Geist.transform.GetComponent<Geist>().BefehlZu_RPC_GeistEigenschaften();
    }


    /// <summary>
    /// Passes the master's difficulty value to the creature's Geist component on every client.
    /// </summary>
    [PunRPC]
    public void RPC_SchwierigkeitsGrad(int Diff)
    {
        if (Geist == null) { Geist = GameObject.FindGameObjectWithTag("Geist").transform.gameObject; }
        Geist.transform.GetComponent<Geist>().Schwierigkeitsgrad = Diff;
    }

    /// <summary>
    /// Master only: a type with a fixed gender sends it to everyone. Online the RPC comes back after
    /// the spawn, when ChooseNames keeps the names, so the master applies it at once and the names
    /// are drawn for that gender.
    /// </summary>
    void FestesGeschlecht(int G)
    {
        if (PhotonNetwork.IsMasterClient)
        {
            transform.GetComponent<PhotonView>().RPC("RPC_Geschlecht", RpcTarget.AllBufferedViaServer, G);
            // The local call also writes the buffer, so Update does not start another roll. It
            // runs while Geist is still null, before the Instantiate that follows in Update.
            if (ZufallGeschlecht != G) { RPC_Geschlecht(G); }
        }
    }

    /// <summary>
    /// Master only: a fair roll, where Random.value above 0.5 gives 1 and anything else gives 0.
    /// The result is applied locally and sent buffered to everyone. The roll and the send happen on
    /// the coroutine's first step; the wait comes after them and nothing follows it, so Sekunden
    /// does not delay the roll.
    /// </summary>
    public IEnumerator WarteDannNeuesGeschlecht(int Sekunden)
    {
        if (PhotonNetwork.IsMasterClient)
        {
            if (Random.value > 0.5f)
                ZufallGeschlecht = 1;
            else
                ZufallGeschlecht = 0;
            // The buffer holds the last rolled or received value. Update compares against it to
            // notice a gender that was changed some other way.
            ZufallGeschlecht_Buffer = ZufallGeschlecht;
            // Sent even though the field is already set here, so that the master's own
            // RPC_Geschlecht runs ChooseNames for the new gender.
            transform.GetComponent<PhotonView>().RPC("RPC_Geschlecht", RpcTarget.AllBufferedViaServer, ZufallGeschlecht);
        }
        yield return new WaitForSeconds(Sekunden);
    }

    /// <summary>
    /// Lets other code start a fresh roll. It has an effect only on the master.
    /// </summary>
    public void SucheExtern()
    {
        StartCoroutine(WarteDannNeuesGeschlecht(1));
    }
    /// <summary>
    /// Runs every frame. The master keeps gender and names consistent and spawns the creature once
    /// while none exists; a non-master asks the master once for the names. Every client then pushes
    /// the current names into the graves and notes.
    /// </summary>
    void Update()
    {
        if (PhotonNetwork.IsMasterClient)
        {
            // Whenever the gender no longer matches the last roll or RPC_Geschlecht value, the
            // master starts a new roll.
            if (ZufallGeschlecht_Buffer != ZufallGeschlecht)
            {
                StartCoroutine(WarteDannNeuesGeschlecht(1));
            }

            // Covers the master's first frames, before any names exist: ChooseNames draws with the
            // gender Start just rolled. While names exist, this check does not call it again.
            if (Random_Vorname_1 == "" || Random_Vorname_1 == null)
            {
                ChooseNames();
            }

            // A first name from the other gender's list means the gender changed after the draw,
            // so the names are redrawn. This relies on the M_ and W_ lists being full and sharing
            // no name. Once the creature exists, ChooseNames returns at once, so these calls
            // change nothing.
            if (M_Vornamen_Liste_Original.Contains(Random_Vorname_1) && ZufallGeschlecht == 0)
            { ChooseNames(); }
            if (W_Vornamen_Liste_Original.Contains(Random_Vorname_1) && ZufallGeschlecht == 1)
            { ChooseNames(); }

            if (M_Vornamen_Liste_Original.Contains(RichtigerVorname) && ZufallGeschlecht == 0)
            { ChooseNames(); }
            if (W_Vornamen_Liste_Original.Contains(RichtigerVorname) && ZufallGeschlecht == 1)
            { ChooseNames(); }
            // Game scenes only. In either menu scene, the else branch below handles the return
            // after a spawn.
            if (SceneManager.GetActiveScene().name != "MainMenu" && SceneManager.GetActiveScene().name != "MainMenuAfterStart")
            {
                // Looked up by name until found. On the frame of the lookup the else branch does
                // not run, so the spawn comes one frame later at the earliest.
                if (SpawnGhost == null)
                {
                    SpawnGhost = GameObject.Find("SpawnGhost");
                }// sollte nur einmal gemacht werden müssen 
                else
                {
                 // Spawns only while no creature exists, so on the master this happens once per
                 // creature lifetime.
                 if (Geist == null)
                    {
                        Debug.Log("Namensfestlegung: 1. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                        if (Typ == 1)//Ghost
                        {//Nachweiscodedoku: Kreatur:Ghost
                            // Clears this client's buffered RPCs for this view, including earlier
                            // RPC_SaveNames and RPC_Geschlecht calls, before the new buffered
                            // spawn RPCs go out. Clients joining later therefore no longer replay
                            // the old names; the non-master path in Update asks the master
                            // instead. The same sequence repeats in every branch below.
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            // Networked spawn at the spawn point. LookRotation receives the
                            // point's position as a direction, so the creature faces along the
                            // line from the world origin through that point.
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            // All three are buffered, so every client, including those joining
                            // later, names the object and receives its type string and difficulty.
                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Geist");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            // These two calls act only on the master's own Geist component. The
                            // names passed are the ones ChooseNames set before the spawn.
                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                        // Same sequence as the Typ 1 branch, with the type string "Dschinn" and
                        // the rolled gender.
                        if (Typ == 3)//Dschinn
                        {//Nachweiscodedoku: Kreatur:Dschinn
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));
                            
                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Dschinn");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }

                        // Fixed gender 0. FestesGeschlecht sends and applies it before
                        // Instantiate, so the names are drawn for that gender while Geist is still
                        // null. GeschlechtFestlegen then gets 0 instead of ZufallGeschlecht.
                        if (Typ == 5)//Nonne
                        {//Nachweiscodedoku: Kreatur:Nonne
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(0);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Nonne");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(0);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }

                        // Rolled gender, like the Typ 1 branch.
                        if (Typ == 6)//Dämon
                        {//Nachweiscodedoku: Kreatur:Dämon
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));
                            
                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            // Only this branch also writes Geist_Typ locally before the RPC; the
                            // RPC then writes the same value again on every client, the master
                            // included.
                            Geist.transform.GetComponent<Geist>().Geist_Typ = "Dämon";
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Dämon");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);

                        }

                        // Fixed gender 1, set through FestesGeschlecht before the spawn; otherwise
                        // the same as the Typ 5 branch.
                        if (Typ == 8)//Nachtmahr
                        {//Nachweiscodedoku: Kreatur:Nachtmahr
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(1);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Nachtmahr");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(1);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }

                        // Rolled gender, with the type string "Poltergeist".
                        if (Typ == 9)//Poltergeist
                        {//Nachweiscodedoku: Kreatur:Poltergeist
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Poltergeist");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }

                        // Runs the same steps as the Typ 9 branch and sends the same type string,
                        // so both values yield a creature with an identical Geist_Typ.
                        if (Typ == 10)//Poltergeist
                        {//Nachweiscodedoku: Kreatur:Poltergeist
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Poltergeist");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                        // Rolled gender, with the type string "Wiedergänger".
                        if (Typ == 11)//Wiedergänger
                        {//Nachweiscodedoku: Kreatur:Wiedergänger
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Wiedergänger");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                        // The type string sent here is "Shojo", so any code comparing Geist_Typ
                        // has to use that exact spelling.
                        if (Typ == 13)//Shōjō
                        {//Nachweiscodedoku: Kreatur:Shōjō
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Shojo");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);

                        }
                        // Fixed gender 0, set through FestesGeschlecht before the spawn; the type
                        // string contains a space.
                        if (Typ == 14)//Yuki Onna
                        {//Nachweiscodedoku: Kreatur:Yuki Onna
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(0);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Yuki Onna");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(0);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                        // Rolled gender, with the type string "Banshee".
                        if (Typ == 15)//Banshee
                        {//Nachweiscodedoku: Kreatur:Banshee
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Banshee");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);

                        }
                        // Rolled gender, with the type string "Buruburu".
                        if (Typ == 17)//Buruburu
                        {//Nachweiscodedoku: Kreatur:Buruburu
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Buruburu");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);

                        }
                        // Fixed gender 1, set through FestesGeschlecht before the spawn, with the
                        // type string "Domowoj".
                        if (Typ == 20)//Domowoj
                        {//Nachweiscodedoku: Kreatur:Domowok
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(1);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Domowoj");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(1);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                        // Fixed gender 0, set through FestesGeschlecht before the spawn; the type
                        // string contains a space.
                        if (Typ == 22)//Baba Yaga
                        {//Nachweiscodedoku: Kreatur:Baba Yaga
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(0);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Baba Yaga");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(0);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);

                        }
                        // Fixed gender 1, set through FestesGeschlecht before the spawn, with the
                        // type string "Drak".
                        if (Typ == 24)//Drak
                        {//Nachweiscodedoku: Kreatur:Drak
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(1);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Drak");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(1);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);

                        }
                        // Fixed gender 1, set through FestesGeschlecht before the spawn, with the
                        // type string "Phantom".
                        if (Typ == 26)//Phantom
                        {//Nachweiscodedoku: Kreatur:Phantom
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(1);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Phantom");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(1);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }

                        // Rolled gender, with the type string "Formwandler".
                        if (Typ == 28)//Formwandler
                        {//Nachweiscodedoku: Kreatur:Formwandler
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Formwandler");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(ZufallGeschlecht);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                        // Fixed gender 0, set through FestesGeschlecht before the spawn, with the
                        // type string "Arachne".
                        if (Typ == 30)//Arachne
                        {//Nachweiscodedoku: Kreatur:Arachne
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(0);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Arachne");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(0);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }

                        // Fixed gender 1, set through FestesGeschlecht before the spawn, with the
                        // type string "Ghul".
                        if (Typ == 32)//Ghul
                        {//Nachweiscodedoku: Kreatur:Ghul
                            PhotonNetwork.CleanRpcBufferIfMine(transform.GetComponent<PhotonView>());
                            FestesGeschlecht(1);
                            Geist = PhotonNetwork.Instantiate(System.IO.Path.Combine("EigenePreFabs", "Kreatur"), new Vector3(SpawnGhost.transform.position.x, SpawnGhost.transform.position.y, SpawnGhost.transform.position.z), Quaternion.LookRotation(SpawnGhost.transform.position));

                            GetComponent<PhotonView>().RPC("RPC_RenameGhost", RpcTarget.AllBufferedViaServer);
                            GetComponent<PhotonView>().RPC("RPC_GeistTyp", RpcTarget.AllBufferedViaServer, "Ghul");
                            GetComponent<PhotonView>().RPC("RPC_SchwierigkeitsGrad", RpcTarget.AllBufferedViaServer, SchwierigkeitsGrad);

                            Geist.transform.GetComponent<Geist>().GeschlechtFestlegen(1);

                            Debug.Log("Namensfestlegung: 2. GeistCreator Spawn Creature lege Namen fest: " + RichtigerVorname + " " + RichtigerNachname);
                            Geist.transform.GetComponent<Geist>().NamenFestlegen(RichtigerVorname, RichtigerNachname);
                        }
                    // Set even when Typ matched no branch. In that case Geist stays null, and the
                    // spawn is tried again next frame.
                    NamenBereitsErstellt = true;
                    }
                }
            }
            else
            {
                // Back in a menu after a spawn, this starts one new gender roll and clears the
                // flag, so it fires once per return. The argument 10 only lengthens the coroutine,
                // because the roll happens at once.
                if (NamenBereitsErstellt)
                {
                    if (PhotonNetwork.IsMasterClient)
                    {
                        StartCoroutine(WarteDannNeuesGeschlecht(10));
                    }
                    NamenBereitsErstellt = false;
                }
            }
        }
        else
        {
            // Non-master: one request for the master's names per instance. RPC_SaveNames fills the
            // fields when the answer arrives.
            if (NamenVomHostGeholt == false)
            {
                HostNachNamenFragen();
            }
        }

        // Runs on every client. The grave object is found by name when missing, and copying starts
        // on the frame after it is found.
        if (GrabMaster == null) { GrabMaster = GameObject.Find("Gräber"); }
        else
        {
            // Grave k gets pair k. Comparing first means the Grab fields are written only when a
            // value differs, for example after a redraw or when RPC_SaveNames delivers the
            // master's names.
            if (GrabMaster.transform.GetComponent<NamenSammlung>().Grab_1.transform.GetComponent<Grab>().Vorname != Random_Vorname_1 || GrabMaster.transform.GetComponent<NamenSammlung>().Grab_1.transform.GetComponent<Grab>().Nachname != Random_Nachname_1)
            {
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_1.transform.GetComponent<Grab>().Vorname = Random_Vorname_1;
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_1.transform.GetComponent<Grab>().Nachname = Random_Nachname_1;
            }
            if (GrabMaster.transform.GetComponent<NamenSammlung>().Grab_2.transform.GetComponent<Grab>().Vorname != Random_Vorname_2 || GrabMaster.transform.GetComponent<NamenSammlung>().Grab_2.transform.GetComponent<Grab>().Nachname != Random_Nachname_2)
            {
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_2.transform.GetComponent<Grab>().Vorname = Random_Vorname_2;
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_2.transform.GetComponent<Grab>().Nachname = Random_Nachname_2;
            }
            if (GrabMaster.transform.GetComponent<NamenSammlung>().Grab_3.transform.GetComponent<Grab>().Vorname != Random_Vorname_3 || GrabMaster.transform.GetComponent<NamenSammlung>().Grab_3.transform.GetComponent<Grab>().Nachname != Random_Nachname_3)
            {
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_3.transform.GetComponent<Grab>().Vorname = Random_Vorname_3;
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_3.transform.GetComponent<Grab>().Nachname = Random_Nachname_3;
            }
            if (GrabMaster.transform.GetComponent<NamenSammlung>().Grab_4.transform.GetComponent<Grab>().Vorname != Random_Vorname_4 || GrabMaster.transform.GetComponent<NamenSammlung>().Grab_4.transform.GetComponent<Grab>().Nachname != Random_Nachname_4)
            {
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_4.transform.GetComponent<Grab>().Vorname = Random_Vorname_4;
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_4.transform.GetComponent<Grab>().Nachname = Random_Nachname_4;
            }
            if (GrabMaster.transform.GetComponent<NamenSammlung>().Grab_5.transform.GetComponent<Grab>().Vorname != Random_Vorname_5 || GrabMaster.transform.GetComponent<NamenSammlung>().Grab_5.transform.GetComponent<Grab>().Nachname != Random_Nachname_5)
            {
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_5.transform.GetComponent<Grab>().Vorname = Random_Vorname_5;
                GrabMaster.transform.GetComponent<NamenSammlung>().Grab_5.transform.GetComponent<Grab>().Nachname = Random_Nachname_5;
            }
        }
        // The notes object is found by name like the graves. It receives the true and decoy names,
        // again only when any of the four values differs.
        if (ZettelMaster == null) { ZettelMaster = GameObject.Find("AlleZettel"); }
        else
        {
            if (ZettelMaster.transform.GetComponent<ZettelMaster>().Vorname != RichtigerVorname || ZettelMaster.transform.GetComponent<ZettelMaster>().Nachname != RichtigerNachname || ZettelMaster.transform.GetComponent<ZettelMaster>().Fake_Vorname != FakeVorname || ZettelMaster.transform.GetComponent<ZettelMaster>().Fake_Nachname != FakeNachname)
            {
                ZettelMaster.transform.GetComponent<ZettelMaster>().Vorname = RichtigerVorname;
                ZettelMaster.transform.GetComponent<ZettelMaster>().Nachname = RichtigerNachname;
                ZettelMaster.transform.GetComponent<ZettelMaster>().Fake_Vorname = FakeVorname;
                ZettelMaster.transform.GetComponent<ZettelMaster>().Fake_Nachname = FakeNachname;

            }
        }

    }
}
