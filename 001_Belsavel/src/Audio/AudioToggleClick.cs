/*
 * Plays one sound when the Toggle on this object turns on and another when it turns off, but only
 * for changes WasTouched reports. Each direction prefers its action name over its file name.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.Audio{
	[RequireComponent( typeof( Toggle ) )]
	public class AudioToggleClick : MonoBehaviour {

		[SerializeField] string _toggleOnSFX;
		public string ToggleOnSFX{ get{ return _toggleOnSFX; } set{ _toggleOnSFX = value; } }
		[SerializeField] string _toggleOnAudioAction;
		private Toggle _toggle;
		[SerializeField] string _toggleOffSFX;
		public string ToggleOffSFX{ get{ return _toggleOffSFX; } set{ _toggleOffSFX = value; } }
		[SerializeField] string _toggleOffAudioAction;

		void Awake()
		{
			_toggle = GetComponent< Toggle >();
			_toggle.onValueChanged.AddListener( OnToggleEvent );
		}
		
		public void OnToggleEvent( bool value )
		{
		    // Returns early unless WasTouched reports true for this toggle, so changes it does not
		    // flag stay silent.
		    if(!_toggle.WasTouched())
		    {
		        return;
            }
			
			if(value)
			{
				if(!string.IsNullOrEmpty(_toggleOnAudioAction))
				{
					Singleton<AudioController>.Instance.PlaySFXForAction( _toggleOnAudioAction );
					return;
				}
				Singleton<AudioController>.Instance.PlaySFX(ToggleOnSFX);
				return;
			}
			
			// The off branch mirrors the on branch.
			if(!string.IsNullOrEmpty(_toggleOffAudioAction))
			{
				Singleton<AudioController>.Instance.PlaySFXForAction( _toggleOffAudioAction );
				return;
			}
			Singleton<AudioController>.Instance.PlaySFX(ToggleOffSFX);
		}
	}

}
