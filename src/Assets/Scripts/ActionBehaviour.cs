/*
 * Unlocks the character's swipe actions when this animator state exits.
 */
using UnityEngine;

public class ActionBehaviour : StateMachineBehaviour 
{
    override public void OnStateExit(Animator anim, AnimatorStateInfo state, int id)
    {
        anim.GetComponent<character>().@lock = false;
    }
}
