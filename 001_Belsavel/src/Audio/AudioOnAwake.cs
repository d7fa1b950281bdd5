/*
 * Plays a sound once when this component's Awake runs, through AudioController, using the action
 * name when set and the file name otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio{
    public class AudioOnAwake : MonoBehaviour {

        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void Awake()
        {
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
