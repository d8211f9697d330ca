/*
 * Has no behaviour of its own; it only stores six GameObject references assigned in the inspector.
 */
using UnityEngine.Animations.Rigging;
using UnityEngine;

public class RigZuweisungen : MonoBehaviour
{
    public GameObject ArmPos;
    public GameObject ArmPosTargetItem;
    public GameObject ArmPosL;
    public GameObject ArmPos_TL_Links;
    public GameObject ArmPos_L_Koffer;
    public GameObject ArmPos_R_Koffer;
}
