/*
 * Plays one sound when any camera starts rendering this object's renderer and another when no
 * camera does anymore; either event is silent when its file name is empty.
 */
using UnityEngine;

namespace Belsavel.Audio{
    public class AudioOnVisibility : MonoBehaviour {

        public string AudioFilenameWhenVisible;
        public string AudioFilenameWhenInvisible;

        //--------------------------------------------------------------------------

        void OnBecameVisible()
        {
            // Only file names are supported here; there is no action lookup.
            if( string.IsNullOrEmpty( AudioFilenameWhenVisible ) ){
                return;
            }
            
            Singleton< AudioController >.Instance.PlaySFX( AudioFilenameWhenVisible );
        }

        //--------------------------------------------------------------------------

        void OnBecameInvisible()
        {
            if( string.IsNullOrEmpty( AudioFilenameWhenInvisible ) ){
                return;
            }
            
            Singleton< AudioController >.Instance.PlaySFX( AudioFilenameWhenInvisible );
        }
    }

}
