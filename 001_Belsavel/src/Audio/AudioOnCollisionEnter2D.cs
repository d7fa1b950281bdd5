/*
 * Plays a sound on every 2D collision this object's Collider2D reports; a non-empty action name is
 * routed through the action map, otherwise the file name is played directly.
 */
using UnityEngine;

namespace Belsavel.Audio{
    [RequireComponent(typeof(Collider2D))]
    public class AudioOnCollisionEnter2D : MonoBehaviour {

        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void OnCollisionEnter2D( Collision2D coll )
        {
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
