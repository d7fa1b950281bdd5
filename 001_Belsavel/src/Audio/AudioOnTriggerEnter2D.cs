/*
 * Plays a sound whenever a 2D collider enters this object's Collider2D trigger; a set action name
 * is routed through the action map, otherwise the file name plays directly.
 */
using UnityEngine;

namespace Belsavel.Audio{
    [RequireComponent(typeof(Collider2D))]
    public class AudioOnTriggerEnter2D : MonoBehaviour {

        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void OnTriggerEnter2D( Collider2D other )
        {
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
