/*
 * Puts this object on layer 5, sets that layer again at several points and every frame, then
 * deactivates the object at the end of the fifth frame after Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeaktiviereWennInventarGeladen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (this.gameObject.layer != 5)
        {
            this.gameObject.layer = 5;
        }
        StartCoroutine(Ausblenden());
        if (this.gameObject.layer != 5)
        {
            this.gameObject.layer = 5;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.layer != 5)
        {
            this.gameObject.layer = 5;
        }
    }

    public IEnumerator Ausblenden()
    {
        if (this.gameObject.layer != 5)
        {
            this.gameObject.layer = 5;
        }
        // Each WaitForEndOfFrame resumes after that frame has rendered, so the object stays active
        // and visible for five frames before SetActive(false).
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        if (this.gameObject.layer != 5)
        {
            this.gameObject.layer = 5;
        }
        yield return new WaitForEndOfFrame();

        if (this.gameObject.layer != 5)
        {
            this.gameObject.layer = 5;
        }

        yield return new WaitForEndOfFrame();
        // Once the object is inactive, Update stops as well, so the per-frame layer check ends
        // here.
        this.gameObject.SetActive(false);
    }
}
