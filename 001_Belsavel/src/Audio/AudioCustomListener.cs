/*
 * Plays a sound whenever the Messenger event named in EventName fires, choosing between a
 * configured action and a plain file name. The listener is added in Awake and removed in
 * OnDestroy, so it lives as long as this component.
 */
using UnityEngine;
using Belsavel.Core;


namespace Belsavel.Audio
{
    public class AudioCustomListener : MonoBehaviour
    {
        public string EventName;
        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------

        void Awake()
        {
            if(!string.IsNullOrEmpty( EventName )){
                Messenger.AddListener( EventName, OnEventListener );
            }else{
                // Without an event name there is nothing to listen for, so the component removes
                // itself.
                Destroy( this );
            }		
        }
        
        //--------------------------------------------------------------------------
        
        void OnDestroy()
        {
            if(!string.IsNullOrEmpty( EventName )){
                Messenger.RemoveListener( EventName, OnEventListener );
            }
        }
        
        //--------------------------------------------------------------------------
        
        void OnEventListener()
        {
            // An action, when set, overrides the file name.
            if( string.IsNullOrEmpty( ActionForAudio ) ){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }
}
