using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyOnStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DestroyAfterStart());
    }

    public IEnumerator DestroyAfterStart()
    {
        // Scaled time: with Time.timeScale at 0 the destroy waits.
        yield return new WaitForSeconds(10);
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
