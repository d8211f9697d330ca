/*
 * Each frame, writes an owned-versus-maximum count such as "(1/3)" into the Text component on this
 * object, choosing the item by the name of its parent object. The counts and maxima are fields of
 * the Kaufen component on the assigned Kaufen object, and that component's BesitzZählen method is
 * called first in every frame, before any count is read. Because every label carries its own copy
 * of this component, BesitzZählen runs once per label each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnzahlBesitz : MonoBehaviour
{
    /// <summary>
    /// Must be assigned and carry a Kaufen component. Otherwise Update throws on its first line.
    /// </summary>
    public GameObject Kaufen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Called before any count is read, so the label shows the values as they stand after this
        // call in the same frame.
        Kaufen.transform.GetComponent<Kaufen>().BesitzZählen();
        // The parent's name selects the item. The checks are independent ifs, but one name can
        // match at most one of them. A parent whose name matches none leaves the text unchanged,
        // and an object without a parent throws here.
        if (transform.parent.gameObject.name == "Flinte")
        {
            // Builds "(count/max)" from two ints: Anzahl_Flinte 2 and Max_Anzahl_Flinte 4 give
            // "(2/4)". Every branch needs a Text component on this object.
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Flinte.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Flinte.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "EMF")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_EMF.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_EMF.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Thermo")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Thermo.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Thermo.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "TL")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_TL.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_TL.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "BMelder")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_BMelder.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_BMelder.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Kreide")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Kreide.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Kreide.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Salz")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Salz.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Salz.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Schaufel")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Schaufel.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Schaufel.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Benzin")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Benzin.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Benzin.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "FZ")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_FZ.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_FZ.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Katana")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Katana.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Katana.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "ExoBuch")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_ExoBuch.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_ExoBuch.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Radio")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Radio.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Radio.ToString() + ")";

        }

        // This item's parent is named "WW" but the fields read are the Weihwasser ones. It is the
        // only item whose name and field suffix differ.
        if (transform.parent.gameObject.name == "WW")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Weihwasser.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Weihwasser.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Messer")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Messer.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Messer.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Alk")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Alk.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Alk.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Teppich")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Teppich.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Teppich.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Dosen")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Dosen.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Dosen.ToString() + ")";

        }

        if (transform.parent.gameObject.name == "Modeheft")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Modeheft.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Modeheft.ToString() + ")";

        }

        // Last of the twenty item names. Adding an item needs a new branch here and matching
        // Anzahl_ and Max_Anzahl_ fields on Kaufen.
        if (transform.parent.gameObject.name == "Koffer")
        {
            this.GetComponent<Text>().text = "(" + Kaufen.transform.GetComponent<Kaufen>().Anzahl_Koffer.ToString() + "/" + Kaufen.transform.GetComponent<Kaufen>().Max_Anzahl_Koffer.ToString() + ")";

        }
    }
}
