/*
 * Plays sounds when the Animator enters or exits the state this behaviour is attached to. For each
 * transition the action name is checked first, then the clip name; with neither set, nothing
 * plays.
 */
using UnityEngine;
using Belsavel.Audio;

public class AudioPlaySFXOnStateChange : StateMachineBehaviour
{
    public string enterStateClipName;
    public string exitStateClipName;
    public string enterStateClipAction;
    public string exitStateClipAction;
    
    override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Empty names are skipped here, so no PlaySFX call is made at all.
        if( !string.IsNullOrEmpty( enterStateClipAction ) )
        {
            AudioController.Instance.PlaySFXForAction( enterStateClipAction );
        }
        else if( !string.IsNullOrEmpty( enterStateClipName ) )
        {
            AudioController.Instance.PlaySFX( enterStateClipName );
        }
    }
    
    override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if( !string.IsNullOrEmpty( exitStateClipAction ) )
        {
            AudioController.Instance.PlaySFXForAction( exitStateClipAction );
        }
        else if( !string.IsNullOrEmpty( exitStateClipName ) )
        {
            AudioController.Instance.PlaySFX( exitStateClipName );
        }
    }
}
