/*
 * Plays a sound when the view on this GameObject begins to show. Awake subscribes to a
 * ViewShowHideHelper, added if missing, and OnDestroy unsubscribes again; each show-begin callback
 * then plays through AudioController.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Audio{
    public class AudioOnShow : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        public string AudioFilename;
        public string ActionForAudio;

        //--------------------------------------------------------------------------
        
        void Awake()
        {
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }
        
        //--------------------------------------------------------------------------
        
        void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
        
        //--------------------------------------------------------------------------
        
        public void OnViewShowBegin( GameObject view )
        {
            // As in the other triggers, the action name wins over the file name.
            if(string.IsNullOrEmpty(ActionForAudio)){
                Singleton< AudioController >.Instance.PlaySFX( AudioFilename );
            }else{
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }

}
