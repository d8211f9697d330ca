using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the image in from opaque: alpha is 1 - Time.time, measured from app start, not from when
/// this object appeared.
/// </summary>
public class Ausblenden : MonoBehaviour
{
    public RawImage image;


    // Start is called before the first frame update
    void Start()
    {
        image = GetComponent<RawImage>();
    }

    // Update is called once per frame
    void Update()
    {
        image.color = new Color(image.color.r, image.color.g, image.color.b, 1 - Time.time);
    }
}
