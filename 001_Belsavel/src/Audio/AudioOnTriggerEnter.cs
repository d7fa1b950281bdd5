/*
 * Plays a sound each time another collider enters this object's trigger Collider, passing
 * AudioController the action name when set and the file name otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio{
    [RequireComponent(typeof(Collider))]
    public class AudioOnTriggerEnter : MonoBehaviour {

        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void OnTriggerEnter( Collider other )
        {
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
