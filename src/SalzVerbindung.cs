/*
 * When an object named Salzhaufen starts, it spawns connecting salt objects midway toward nearby
 * salt piles. Each frame it counts down Nutzungsdauer while its first child is active and that
 * child's SalzHaufenCollision reports use. At zero, the first two children are hidden and the
 * third is shown.
 */
using UnityEngine;

public class SalzVerbindung : MonoBehaviour
{
    public float Nutzungsdauer;
    public GameObject[] AlleSalzhaufen;
    public GameObject SalzVerbindungPrefab;
    public Vector3 Mittelpunkt;
    public float MaximaleSalzDistanz;
    public bool NutzungStart;
        //Es wird der nähest passende Salzhaufen gesucht, und bei diesem wird eine Salz Verbindung geschaffen.
    void Start()
    {
        if (gameObject.name == "Salzhaufen")
        {
            AlleSalzhaufen = GameObject.FindGameObjectsWithTag("Salz");
            // distMin holds the smallest squared distance accepted so far, and a connection spawns
            // each time a closer pile in range turns up. With piles at squared distances 4 and
            // then 1, two connections appear; in the order 1 then 4, only one does.
            float distMin = Mathf.Infinity;
            Vector3 position = this.transform.position;
            foreach (GameObject go in AlleSalzhaufen)
            {
                Vector3 diff = (go.transform.position - position);
                float currentDist = diff.sqrMagnitude;
                if (currentDist < distMin)
                {
                    // A zero distance is this pile itself, or a pile at exactly the same spot, and
                    // is skipped.
                    if(currentDist != 0)
                    {
                        // The limit is compared with the squared distance, so a
                        // MaximaleSalzDistanz of 4 admits piles up to 2 units away.
                        if(currentDist <= MaximaleSalzDistanz)
                        {
                            distMin = currentDist;
                            Mittelpunkt = (transform.position + go.transform.position) / 2;
                            GameObject SalzverbindungsObj = Instantiate(SalzVerbindungPrefab, Mittelpunkt, new Quaternion(0, 0, 0, 1));
                            SalzverbindungsObj.name = "MittelSalzhaufen";
                        }
                    }
                }
            }
        }
    }

void Update()
    {
        // Child 0 must carry SalzHaufenCollision; its flag is polled every frame.
        NutzungStart = transform.GetChild(0).transform.GetComponent<SalzHaufenCollision>().NutzungStartSalz;
        if (transform.GetChild(0).transform.gameObject.activeSelf == true && NutzungStart == true)
        {
            // Time runs down only while child 0 is active and in use; for example, a Nutzungsdauer
            // of 5 lasts about five seconds of such frames.
            Nutzungsdauer -= Time.deltaTime;

            if (Nutzungsdauer <= 0)
            {
                transform.GetChild(0).transform.gameObject.SetActive(false);
                transform.GetChild(1).transform.gameObject.SetActive(false);
                transform.GetChild(2).transform.gameObject.SetActive(true);
            }
        }
    }
}
