/*
 * Wraps one AudioSource that plays a single named clip for AudioController. Init binds the node to
 * a controller and a file. Play either starts the cached clip or asks the controller to load it,
 * then re-enters Play from the load callback. Update cleans the node up once a non-looping clip is
 * finished. CleanUp stops playback, unregisters the node, and either returns the GameObject to
 * ObjectPool after Reset or destroys it. Output volume is the nominal volume times the master
 * volume.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Belsavel.Core;

namespace Belsavel.Audio
{
    public class AudioNode : MonoBehaviour
    {
        public static string OBJECT_POOL_NAME = "AudioNode";

        private AudioController _audioController;
        private string _audioFileName;
        private AudioClip _cachedClip;
        private AudioSource _source;
        private bool _loop;
        /// <summary>
        /// Set by Play and cleared by Stop and Pause; a load that completes after a stop is
        /// ignored.
        /// </summary>
        private bool _shouldPlay;
        /// <summary>
        /// Unmanaged nodes are not registered with the controller and are not cleaned up on load
        /// failure.
        /// </summary>
        public bool Unmanaged;

        private float _nominalVolume = 1.0f;
        private float _masterVolume = 1.0f;
        /// <summary>
        /// Unscaled time after which Progress reports 1: start time plus delay plus clip length
        /// plus one second, e.g. 10 + 0.5 + 3 + 1 = 14.5.
        /// </summary>
        private float _killTime;

        public float Volume { get { return _source ? _source.volume : 0.0f; } }
        public float Progress
        {
            get
            {
                if( _source == null || _cachedClip == null )
                {
                    return 0f;
                }
                // Past the kill time, a node still meant to play counts as finished, even if
                // timeSamples never reached the end.
                if ( _killTime > 0f && _shouldPlay && UnityEngine.Time.unscaledTime > _killTime ) 
                {
                    return 1f;
                }
                return ( float )_source.timeSamples / ( float )_cachedClip.samples; 
            }
        }

        /// <summary>
        /// Looping nodes never finish, so Update never cleans them up.
        /// </summary>
        public bool IsFinished { get { return !_loop && Progress >= 1f; } }
        public bool IsPlaying { get { return _source != null && _source.isPlaying; } }
        public string FileName { get { return _audioFileName; } }

        public void Init( AudioController controller, string audioName, bool loop )
        {
            _audioController = controller;
            _loop = loop;
            
            if( _source == null )
            {
                _source = gameObject.AddComponent< AudioSource >();
            }

            _source.loop = _loop;

            //if same, dont flush
            if( _audioFileName != audioName )
            {
                _audioFileName = audioName;
                StopAndFlush();
            }
            
            if( !Unmanaged )
            {
                _audioController.RegisterAudioNode( this );
            }
        }
        
        public void RewindAudio()
        {
            if( !_source )
            {
                return;
            }
            
            _source.time = 0;
        }
        
        public float Time { get { return _source == null ? 0.0f : _source.time; } }
        
        public void Play( AudioOptions options )
        {
            if( !_source ) return;

            _shouldPlay = true;
            // Without a clip, the load goes through the controller; OnAudioAssetLoadResponse
            // stores the clip and calls Play again with the same options.
            if( _cachedClip == null )
            {
                _audioController.GetAsycAudioAsset( _audioFileName, options, OnAudioAssetLoadResponse );
            }
            else if( !_source.isPlaying )
            {
                _source.clip = _cachedClip;

                try
                {
                    // A start time past the end or below zero falls back to 0, e.g. 50 s on a 30 s
                    // clip starts at 0.
                    _source.time = options.startTime >= _cachedClip.length || options.startTime < 0 ? 0.0f: options.startTime;
                    _killTime = UnityEngine.Time.unscaledTime + options.delay + _source.clip.length + 1;
                    _source.PlayDelayed( options.delay );
                }
                catch( System.Exception )
                {
                    CleanUp();
                }
            }
            else
            {
                // A Play on a node that is already playing cleans it up instead of restarting it.
                CleanUp();
            }
        }
        
        public void Stop()
        {
            if( _source )
            {
                _source.Stop();
            }
            _shouldPlay = false;
        }
        
        public void StopAndFlush()
        {
            Stop();
            _cachedClip = null;
            if( _source )
            {
                _source.clip = null;
            }
        }
        
        public void Pause()
        {
            if( _source )
            {
                _source.Pause();
            }
            _shouldPlay = false;
        }
        
        public void SetVolume( float newVolume )
        {
            SetVolume( newVolume, _masterVolume );
        }
        
        public void SetVolume( float newVolume, float masterVolume )
        {
            newVolume = Mathf.Max( 0f, newVolume );
            
            _nominalVolume = newVolume;
            ChangeMasterVolume( masterVolume );
        }

        public void ChangeMasterVolume( float masterVolume )
        {
            // Effective volume is nominal times master: nominal 0.5 with master 0.8 gives 0.4.
            _masterVolume = masterVolume;

            if( _source )
            {
                _source.volume = _nominalVolume * _masterVolume;
            }
        }
        
        void Update()
        {
            if( IsFinished )
            {
                OnAudioClipFinished();
            }

        }

        // delegate handlers
        private void OnAudioAssetLoadResponse( AudioClip clip, AudioOptions options )
        {
            if( clip == null )
            {
                // Unmanaged nodes, such as the music node, stay alive after a failed load.
                if( !Unmanaged ) CleanUp();
                return;
            }
            
            // A stop or pause during loading cancels playback, and the clip is not kept.
            if( !_shouldPlay ) return;
            _cachedClip = clip;
            Play( options );
        }
        
        // lifecycle methods
        private void OnAudioClipFinished()
        {
            CleanUp();
        }
        
        private void CleanUp()
        {
            StopAndFlush();
            if( _audioController != null )
            {
                _audioController.UnregisterAudioNode( this );
            }

            // When the pool refuses the object, it is destroyed; otherwise the node is reset and
            // its children destroyed before reuse.
            if( !Core.ObjectPool.Instance.AddObject( gameObject, OBJECT_POOL_NAME, _audioController.audioNodePoolLimit ) )
            {
                Destroy( gameObject );
            }
            else
            {
                Reset();
                gameObject.DestroyAllChildren();
            }
        }

        private void Reset()
        {
            _audioFileName = null;
            _cachedClip = null;
            Destroy( _source );
            _source = null;
            _loop = false;
            _shouldPlay = false;
            Unmanaged = false;

            _nominalVolume = 1.0f;
            _masterVolume = 1.0f;
            _killTime = 0f;
        }
    }
}
