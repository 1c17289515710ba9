/*
 * Plays when its animator state is left. The "role_worktosleep" type calls RoleAni.ShowBeizi. Any
 * other type hides the animated object and, unless it is "other", passes anitype to
 * GameLogic.PlayGetNumAni.
 */
using UnityEngine;

public class AniFinishEvent : StateMachineBehaviour {
    public string anitype;
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if(anitype== "role_worktosleep")
        {
            RoleAni.ShowBeizi();
        }
        else
        {
            animator.transform.gameObject.SetActive(false);
            if (anitype != "other")
                GameLogic.PlayGetNumAni(anitype);
        }
    }
}
