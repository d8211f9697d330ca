/*
 * Draws three vote counts as bars scaled against the largest. Update polls the counts, and when
 * any of them differs from its buffered copy it calls UpdateAllGraphs. That method sets the max
 * and half-max labels and sizes each bar through DisplayGraph.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class BarChart : MonoBehaviour
{
    public float chartHeigt;

    public List<GameObject> AlleBars;

    public int Stimmen_1;
    public int Stimmen_2;
    public int Stimmen_3;
    public int MaxValue;

    public GameObject MaxValueObj;
    public GameObject MedValueObj;

    public int Stimmen_1_Buffer;
    public int Stimmen_2_Buffer;
    public int Stimmen_3_Buffer;

    void Start()
    {
        // Full bar height; setting it here replaces any value from the inspector.
        chartHeigt = 250;
    }

    void Update()
    {
        // Because of this polling, the counts can be written straight to the fields and the chart
        // redraws on the next frame.
        if (Stimmen_1_Buffer != Stimmen_1 || Stimmen_2_Buffer != Stimmen_2 || Stimmen_3_Buffer != Stimmen_3)
        {
            Stimmen_1_Buffer = Stimmen_1;
            Stimmen_2_Buffer = Stimmen_2;
            Stimmen_3_Buffer = Stimmen_3;

            UpdateAllGraphs(Stimmen_1, Stimmen_2, Stimmen_3);
        }
    }

    public void UpdateAllGraphs(int Wert1, int Wert2, int Wert3)
    {
        List<int> list = new List<int>();
        list.Add(Wert1); 
        list.Add(Wert2);
        list.Add(Wert3);
        // Example: 3, 6 and 1 give a max of 6 and a middle label of 3.
        MaxValue = list.Max();

        MaxValueObj.transform.GetComponent<Text>().text = MaxValue.ToString();
        // Integer halving: a max of 0 or 1 yields 0, so the middle label is left blank.
        if (MaxValue / 2 > 0)
        {
            MedValueObj.transform.GetComponent<Text>().text = (MaxValue / 2).ToString();
        }
        else
        {
            MedValueObj.transform.GetComponent<Text>().text = "";
        }

        // The buffers are not updated here, so a direct call with new values makes the next Update
        // redraw once more with the same numbers.
        Stimmen_1 = Wert1;
        Stimmen_2 = Wert2;
        Stimmen_3 = Wert3;

        DisplayGraph(Stimmen_1, AlleBars[0]);
        DisplayGraph(Stimmen_2, AlleBars[1]);
        DisplayGraph(Stimmen_3, AlleBars[2]);
    }

    public void DisplayGraph(int AnzahlStimmen, GameObject EinGraph)
    {
        RectTransform GraphContainer = EinGraph.transform.GetChild(0).GetComponent<RectTransform>();

        // With a max of 0 every bar gets height 0 and no division takes place; otherwise 3 of 6
        // gives half of 250, which is 125.
        float Prozent = MaxValue > 0 ? (float)AnzahlStimmen/(float)MaxValue : 0f;

        GraphContainer.sizeDelta = new Vector2(GraphContainer.sizeDelta.x, chartHeigt * Prozent);

        EinGraph.transform.GetComponent<Bar>().Wert = AnzahlStimmen;

        EinGraph.transform.GetComponent<Bar>().StimmenanzahlAnpassen();
    }
}
