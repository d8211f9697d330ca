/*
 * Whenever a state with this behaviour exits, it restarts Kamera_Betrunken while betrunken is set
 * and MenuOffen is clear.
 */
using UnityEngine;

public class LoopThisAnimation : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animator.GetBool("betrunken") == true && animator.GetBool("MenuOffen") == false)
        {
            animator.Play("Kamera_Betrunken");
        }
    }
}
