/*
 * Holds only the WirklicherEingang flag, with no behaviour of its own.
 */
using UnityEngine;
using TMPro;

public class DoorEigenschaften : MonoBehaviour
{
    public bool WirklicherEingang;
}
