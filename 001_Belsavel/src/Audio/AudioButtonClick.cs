/*
 * Plays a sound when the Button on the same GameObject is clicked. Awake hooks OnClickEvent to the
 * button's onClick, and each click goes to AudioController, either as a named action or, when no
 * action is set, as a plain file name.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Belsavel.Audio
{
    [RequireComponent( typeof( Button ) )]
    public class AudioButtonClick : MonoBehaviour
    {
        [SerializeField] string _audioFileName;
        [SerializeField] string _actionForAudio;

        public string AudioFileName { get { return _audioFileName; } set { _audioFileName = value; } }

        public string ActionForAudio { get { return _actionForAudio; } set { _actionForAudio = value; } }

        //--------------------------------------------------------------------------

        void Awake()
        {
            GetComponent< Button >().onClick.AddListener( OnClickEvent );
        }

        //--------------------------------------------------------------------------

        public void OnClickEvent()
        {
            // An action name, when set, takes precedence over the file name.
            if( string.IsNullOrEmpty( ActionForAudio ) )
            {
                Singleton< AudioController >.Instance.PlaySFX( AudioFileName );
            }
            else
            {
                Singleton< AudioController >.Instance.PlaySFXForAction( ActionForAudio );
            }
        }
    }
}
