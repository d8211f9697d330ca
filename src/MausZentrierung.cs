/*
 * Confines the cursor to the window while this component is enabled and locks it again when it is
 * disabled. With Ausgangspunkt set, Update confines and shows the cursor again each frame, undoing
 * changes made elsewhere.
 */
using Photon.Pun;
using UnityEngine;

public class MausZentrierung : MonoBehaviour
{
    public bool Ausgangspunkt;

    private void OnEnable()
    {
        if (Cursor.lockState != CursorLockMode.Confined)
            Cursor.lockState = CursorLockMode.Confined;

    }

    private void OnDisable()
    {
        if (Cursor.lockState != CursorLockMode.Locked)
            Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        if (Ausgangspunkt)
        {
            if (Cursor.lockState != CursorLockMode.Confined)
                Cursor.lockState = CursorLockMode.Confined;

            if (Cursor.visible == false)
                Cursor.visible = true;
        }
    }
}
