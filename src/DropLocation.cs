/*
 * Marks which of four drop points stand above suitable ground and picks one of them. Pressing
 * space runs CheckDrops. It casts a ray straight down from each point, repaints every point as
 * qualifying or not, keeps Drop_InFrageKommend in step with the results, and then calls
 * ChooseDrop. ChooseDrop reads only that list, prefers the front point or the point left over once
 * an opposite pair is set aside, and paints its pick with Mat_Gewählt. Because CheckDrops repaints
 * all four points before choosing, the previous pick loses its highlight on each run.
 */
using photon = Photon.Pun;
using scenemanagment = UnityEngine.SceneManagement;
using Photon.Pun;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DropLocation : MonoBehaviour
{
    public GameObject Drop_Vorne;
    public GameObject Drop_Hinten;
    public GameObject Drop_Rechts;
    public GameObject Drop_Links;

    /// <summary>
    /// Layers to ignore: every raycast inverts this mask with ~, so objects on any layer outside it
    /// can be hit.
    /// </summary>
    public LayerMask Triggers;
    /// <summary>
    /// Written by CheckDrops: true when that point's ray hit SetupGround while its Collider_Frei
    /// flag was set.
    /// </summary>
    public bool Frei_Vorne, Frei_Hinten, Frei_Rechts, Frei_Links;
    /// <summary>
    /// Read by CheckDrops as a precondition; a point only qualifies while its flag is true,
    /// whatever its ray hits.
    /// </summary>
    public bool Collider_Frei_Vorne, Collider_Frei_Hinten, Collider_Frei_Rechts, Collider_Frei_Links;
    /// <summary>
    /// Candidate points; CheckDrops adds each point at most once through its Contains checks, so
    /// after a check the list holds zero to four distinct points.
    /// </summary>
    public List<GameObject> Drop_InFrageKommend;
    /// <summary>
    /// Result of ChooseDrop, or null when no point qualifies.
    /// </summary>
    public GameObject Drop_Ausgewählt;
    /// <summary>
    /// The object each point's ray last hit when it qualified, otherwise null.
    /// </summary>
    public GameObject Getroffen_Vorne, Getroffen_Hinten, Getroffen_Rechts, Getroffen_Links;
    /// <summary>
    /// Whole arrays assigned to MeshRenderer.materials: Nichts for a point that does not qualify,
    /// Getroffen for a qualifying one, Gewählt for the chosen one.
    /// </summary>
    public Material[] Mat_Nichts;  
    public Material[] Mat_Getroffen;
    public Material[] Mat_Gewählt;

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding space runs a single
        // check.
        if (Input.GetKeyDown("space"))
        {
            CheckDrops();
        }
    }

    /// <summary>
    /// Chooses by candidate count. One candidate is taken as is. With two, or with four or more,
    /// the front point wins when present, otherwise a random one. Three candidates get the
    /// opposite-pair rule below.
    /// </summary>
    public void ChooseDrop()
    {
        if(Drop_InFrageKommend.Count > 0)
        {
            if (Drop_InFrageKommend.Count == 1)
            {
                Drop_Ausgewählt = Drop_InFrageKommend[0];
            }
            else
            {
                if (Drop_InFrageKommend.Count == 2)
                {
                    if (Drop_InFrageKommend.Contains(Drop_Vorne))
                    {
                        Drop_Ausgewählt = Drop_Vorne;
                    }
                    else
                    {
                        // Range with int arguments excludes the upper bound, so RAND is 0 or 1 for
                        // two candidates.
                        int RAND = UnityEngine.Random.Range(0, Drop_InFrageKommend.Count);
                        Drop_Ausgewählt = Drop_InFrageKommend[RAND];
                    }
                }
                else
                {
                    if (Drop_InFrageKommend.Count == 3)
                    {
                        // Three of four distinct points means exactly one is missing. If both
                        // sides are present, the missing one is front or back, and removing the
                        // sides leaves the other one. Example: [Vorne, Links, Rechts] leaves
                        // [Vorne], so Vorne is chosen.
                        if (Drop_InFrageKommend.Contains(Drop_Links) && Drop_InFrageKommend.Contains(Drop_Rechts))
                        {
                            Drop_InFrageKommend.Remove(Drop_Links);
                            Drop_InFrageKommend.Remove(Drop_Rechts);  
                                Drop_Ausgewählt = Drop_InFrageKommend[0];
                            // Re-adding restores the contents but appends the sides at the end, so
                            // the order can change, e.g. [Links, Vorne, Rechts] becomes [Vorne,
                            // Links, Rechts].
                            Drop_InFrageKommend.Add(Drop_Links);
                            Drop_InFrageKommend.Add(Drop_Rechts);
                        }
                        else
                        {
                            // Here a side is missing, so front and back are both present and
                            // removing them leaves the remaining side, e.g. [Vorne, Hinten,
                            // Rechts] picks Rechts.
                            if (Drop_InFrageKommend.Contains(Drop_Hinten) && Drop_InFrageKommend.Contains(Drop_Vorne))
                            {
                                Drop_InFrageKommend.Remove(Drop_Hinten);
                                Drop_InFrageKommend.Remove(Drop_Vorne);
                                    Drop_Ausgewählt = Drop_InFrageKommend[0];
                                Drop_InFrageKommend.Add(Drop_Hinten);
                                Drop_InFrageKommend.Add(Drop_Vorne);
                            }
                            else
                            {      
                                int RAND = UnityEngine.Random.Range(0, Drop_InFrageKommend.Count);
                                Drop_Ausgewählt = Drop_InFrageKommend[RAND];
                            }
                        }
                    }
                    else
                    {
                        // Four or more candidates: the front point is preferred whenever it is in
                        // the list.
                        if (Drop_InFrageKommend.Contains(Drop_Vorne))
                        {
                            Drop_Ausgewählt = Drop_Vorne;
                        }
                        else
                        {
                            int RAND = UnityEngine.Random.Range(0, Drop_InFrageKommend.Count);
                            Drop_Ausgewählt = Drop_InFrageKommend[RAND];
                        }
                    }
                }
            }
            // Runs after CheckDrops has painted each qualifying point with Mat_Getroffen, so the
            // chosen point ends up with Mat_Gewählt instead. The chosen object needs a
            // MeshRenderer.
            Drop_Ausgewählt.GetComponent<MeshRenderer>().materials = Mat_Gewählt;
        }
        else
        {
            // Clears the choice when the list is empty; no point is painted as chosen.
            Drop_Ausgewählt = null;
        }
    }

    /// <summary>
    /// The four blocks below repeat one pattern, so a point's state depends only on its own ray and
    /// its own Collider_Frei flag. ChooseDrop runs once all four are up to date.
    /// </summary>
    public void CheckDrops()
    {
        // Shared output slot, overwritten by each raycast in turn.
        RaycastHit hit;
        //Vorne
            if (Physics.Raycast(Drop_Vorne.transform.position, Drop_Vorne.transform.TransformDirection(Vector3.down), out hit, Mathf.Infinity, ~Triggers))
            {
                // The ray runs along the point's local down with unlimited length; the green line
                // shows the hit segment in the Scene view.
                Debug.DrawRay(Drop_Vorne.transform.position, Drop_Vorne.transform.TransformDirection(Vector3.down) * hit.distance, Color.green);
                // A hit only qualifies on an object tagged SetupGround; any other surface, or a
                // false Collider_Frei_Vorne, falls to the else branch.
                if (hit.transform.gameObject.tag == "SetupGround" && Collider_Frei_Vorne == true)
                {
                    Frei_Vorne = true;
                    Drop_Vorne.GetComponent<MeshRenderer>().materials = Mat_Getroffen;
                    Getroffen_Vorne = hit.transform.gameObject;
                    // The Contains check keeps the point in the list at most once across repeated
                    // presses.
                    if (!Drop_InFrageKommend.Contains(Drop_Vorne))
                    {
                        Drop_InFrageKommend.Add(Drop_Vorne);
                    }
                }
                else
                {
                    // Something was hit but it does not qualify: reset the state and drop the
                    // point from the candidates.
                    Frei_Vorne = false;
                    Drop_Vorne.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                    Getroffen_Vorne = null;
                    if (Drop_InFrageKommend.Contains(Drop_Vorne))
                    {
                        Drop_InFrageKommend.Remove(Drop_Vorne);
                    }
                }
            }
            else
            {
                // Nothing was hit: a red 1000-unit line is drawn for debugging, and the point is
                // reset as in the non-qualifying case.
                Debug.DrawRay(Drop_Vorne.transform.position, Drop_Vorne.transform.TransformDirection(Vector3.down) * 1000, Color.red);
                Frei_Vorne = false;
                Drop_Vorne.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                Getroffen_Vorne = null;
                if (Drop_InFrageKommend.Contains(Drop_Vorne))
                {
                    Drop_InFrageKommend.Remove(Drop_Vorne);
                }
            }


        //Hinten
            if (Physics.Raycast(Drop_Hinten.transform.position, Drop_Hinten.transform.TransformDirection(Vector3.down), out hit, Mathf.Infinity, ~Triggers))
            {
                // Back point: same test with its own transform and Collider_Frei_Hinten, so its
                // result never affects another point.
                Debug.DrawRay(Drop_Hinten.transform.position, Drop_Hinten.transform.TransformDirection(Vector3.down) * hit.distance, Color.green);
                if (hit.transform.gameObject.tag == "SetupGround" && Collider_Frei_Hinten == true)
                {
                    Frei_Hinten = true;
                    Drop_Hinten.GetComponent<MeshRenderer>().materials = Mat_Getroffen;
                    Getroffen_Hinten = hit.transform.gameObject;
                    if (!Drop_InFrageKommend.Contains(Drop_Hinten))
                    {
                        Drop_InFrageKommend.Add(Drop_Hinten);
                    }
                }
                else
                {
                    Frei_Hinten = false;
                    Drop_Hinten.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                    Getroffen_Hinten = null;
                    if (Drop_InFrageKommend.Contains(Drop_Hinten))
                    {
                        Drop_InFrageKommend.Remove(Drop_Hinten);
                    }
                }
            }
            else
            {
                Debug.DrawRay(Drop_Hinten.transform.position, Drop_Hinten.transform.TransformDirection(Vector3.down) * 1000, Color.red);
                Frei_Hinten = false;
                Drop_Hinten.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                Getroffen_Hinten = null;
                if (Drop_InFrageKommend.Contains(Drop_Hinten))
                {
                    Drop_InFrageKommend.Remove(Drop_Hinten);
                }
            }

        //Rechts
            if (Physics.Raycast(Drop_Rechts.transform.position, Drop_Rechts.transform.TransformDirection(Vector3.down), out hit, Mathf.Infinity, ~Triggers))
            {
                // Right point: same test with Collider_Frei_Rechts.
                Debug.DrawRay(Drop_Rechts.transform.position, Drop_Rechts.transform.TransformDirection(Vector3.down) * hit.distance, Color.green);
                if (hit.transform.gameObject.tag == "SetupGround" && Collider_Frei_Rechts == true)
                {
                    Frei_Rechts = true;
                    Drop_Rechts.GetComponent<MeshRenderer>().materials = Mat_Getroffen;
                    Getroffen_Rechts = hit.transform.gameObject;
                    if (!Drop_InFrageKommend.Contains(Drop_Rechts))
                    {
                        Drop_InFrageKommend.Add(Drop_Rechts);
                    }
                }
                else 
                {
                    Frei_Rechts = false;
                    Drop_Rechts.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                    Getroffen_Rechts = null;
                    if (Drop_InFrageKommend.Contains(Drop_Rechts))
                    {
                        Drop_InFrageKommend.Remove(Drop_Rechts);
                    }
                }
            }
            else 
            {
                Debug.DrawRay(Drop_Rechts.transform.position, Drop_Rechts.transform.TransformDirection(Vector3.down) * 1000, Color.red);
                Frei_Rechts = false;               
                Drop_Rechts.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                Getroffen_Rechts = null;
                if (Drop_InFrageKommend.Contains(Drop_Rechts))
                {
                    Drop_InFrageKommend.Remove(Drop_Rechts);
                }
            }

            //Links
            if (Physics.Raycast(Drop_Links.transform.position, Drop_Links.transform.TransformDirection(Vector3.down), out hit, Mathf.Infinity, ~Triggers))
            {
                // Left point: same test with Collider_Frei_Links.
                Debug.DrawRay(Drop_Links.transform.position, Drop_Links.transform.TransformDirection(Vector3.down) * hit.distance, Color.green);
                if (hit.transform.gameObject.tag == "SetupGround" && Collider_Frei_Links == true)
                {
                    Frei_Links = true;
                    Drop_Links.GetComponent<MeshRenderer>().materials = Mat_Getroffen;
                    Getroffen_Links = hit.transform.gameObject;
                    if (!Drop_InFrageKommend.Contains(Drop_Links))
                    {
                        Drop_InFrageKommend.Add(Drop_Links);
                    }
                }
                else
                {
                    Frei_Links = false;
                    Drop_Links.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                    Getroffen_Links = null;
                    if (Drop_InFrageKommend.Contains(Drop_Links))
                    {
                        Drop_InFrageKommend.Remove(Drop_Links);
                    }
                }
            }
            else
            {
                Debug.DrawRay(Drop_Links.transform.position, Drop_Links.transform.TransformDirection(Vector3.down) * 1000, Color.red);
                Frei_Links = false;
                Drop_Links.GetComponent<MeshRenderer>().materials = Mat_Nichts;
                Getroffen_Links = null;
                if (Drop_InFrageKommend.Contains(Drop_Links))
                {
                    Drop_InFrageKommend.Remove(Drop_Links);
                }
            }

        // Choosing only after all four rays keeps the candidate list complete for this press.
        ChooseDrop();
    }
}
