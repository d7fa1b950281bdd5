/*
 * Plays a sound when OnObjectTapEnded is invoked on this component, using the action name when it
 * is set and the file name otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio{
    public class AudioOnObjectTapEnded : MonoBehaviour {

        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void OnObjectTapEnded()
        {
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
