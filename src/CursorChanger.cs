/*
 * Replaces the mouse cursor image with the assigned texture at start, with the hotspot at its
 * top-left corner.
 */
using UnityEngine;

public class CursorChanger : MonoBehaviour
{
    public Texture2D cursor;
    void Start()
    {
        Cursor.SetCursor(cursor, Vector2.zero, CursorMode.Auto);
    }
}
