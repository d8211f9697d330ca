/*
 * Each time the object is enabled, it shows a randomly picked texture from AlleTexturen on the
 * RawImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomFotoPolaroidBG : MonoBehaviour
{
    public RawImage Bild;
    public Texture[] AlleTexturen;
    private void OnEnable()
    {
        int Zufall = Random.Range(0, AlleTexturen.Length);
        Bild.texture = AlleTexturen[Zufall];
    }
}
