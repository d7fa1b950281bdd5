/*
 * Plays a sound each time this object's Collider reports a collision, sending the action name to
 * AudioController when set and the file name otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio{
    [RequireComponent(typeof(Collider))]
    public class AudioOnCollisionEnter : MonoBehaviour {

        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void OnCollisionEnter( Collision collision )
        {
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
