/*
 * Plays clipName through AudioController when the Animator enters this state; an empty name plays
 * nothing, and exiting the state does nothing.
 */
using UnityEngine;
using Belsavel.Audio;


public class AudioPlaySFXStateMachineBehavior : StateMachineBehaviour {

    public string clipName;
    public string ActionForAudio;

    override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
        if(!string.IsNullOrEmpty(clipName))
        {
            AudioController.Instance.PlaySFX(clipName);
        }
    }

    override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
    }
}
