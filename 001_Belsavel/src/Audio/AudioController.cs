/*
 * Plays background music on one long-lived node and each sound effect on its own short-lived node,
 * both obtained through CreateNewSource from the object pool or built as new children. Nodes fetch
 * their clips back through GetAsycAudioAsset, which serves _cacheClips or loads in a coroutine and
 * caches the result, so nodes playing one file share a single clip. Managed nodes register in
 * _availableSFXSources so SFX volume changes reach them; the music node is unmanaged and is
 * handled directly. Music positions are saved per file so a later play can resume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;

namespace Belsavel.Audio
{
    public class AudioController : Singleton<AudioController>
    {
        private const string MASTER_VOLUME_MUSIC = "MasterVolumeMusic";
        
        private float _masterVolumeMusic = 1f;
        private float _masterVolumeSFX = 1f;
        
        private AudioNode _sourceMusic;
        /// <summary>
        /// Managed SFX nodes; AudioNode.Init adds them and AudioNode.CleanUp removes them.
        /// </summary>
        private HashSet<AudioNode> _availableSFXSources;

        /// <summary>
        /// Clips keyed by validated file name, with extension; seeded with the intro clip in Awake
        /// and filled by the async loader.
        /// </summary>
        private Dictionary<string, AudioClip> _cacheClips;
        /// <summary>
        /// Frame of the last PlaySFXNoOverlap play per file; a missing key reads as frame 0.
        /// </summary>
        private Dictionary<string, int> _lastPlayedSFX = new Dictionary<string,int>();
        private Dictionary<string, float> _lastMusicTime = new Dictionary<string,float>();
        public AudioClip introMusic;
        public int audioNodePoolLimit;

        private static AudioOptions DEFAULT_AUDIO_OPTIONS = new AudioOptions() {delay = 0, startTime = 0};

        public float MasterVolumeMusic { get { return _masterVolumeMusic; } }
        public float MasterVolumeSFX { get { return _masterVolumeSFX; } }
        
        #region MonoBehaviour

        private void Awake()
        {
            _cacheClips = new Dictionary<string, AudioClip>();
            _availableSFXSources = new HashSet<AudioNode>();
            
            if( introMusic != null )
            {
                // Caching the intro under its validated name, e.g. "theme" as "theme.wav", lets
                // its first play skip loading.
                string filename = ValidateAudioFilename( introMusic.name );
                _cacheClips[ filename ] = introMusic;
            }
            
            _sourceMusic = CreateNewSource( "music_source", true );
            SetMasterVolumeMusic( PlayerPrefs.GetFloat( MASTER_VOLUME_MUSIC, 1.0f ) );
            
            if( introMusic != null )
            {
                Singleton<AudioController>.Instance.PlayBGMusic( introMusic.name, true, true );
            }
            
        }
        #endregion


        /// <summary>
        /// Destroys every registered SFX node and unloads every cached clip, so any later play must
        /// load its clip again.
        /// </summary>
        public void UnloadAll()
        {
            StopBGMusic();
            
            foreach( AudioNode audioNode in _availableSFXSources )
            {
                Destroy( audioNode.gameObject );
            }
            _availableSFXSources.Clear();

            foreach( KeyValuePair< string, AudioClip > entry in _cacheClips )
            {
                Resources.UnloadAsset( entry.Value );
            }
            _cacheClips.Clear();
        }

        #region Audio Streaming Handling
        public void PlayBGMusic( string filename, bool forceReplay = true, bool loop = true, bool resume = false, float delay = 0 )
        {
            PlayBGMusic( filename, 1f, forceReplay, loop, resume, delay );
        }

        private void PlayBGMusic( string filename, float volume, bool forceReplay, bool loop, bool resume, float delay = 0 )
        {
            filename = ValidateAudioFilename( filename );
            
            if( _sourceMusic == null )
            {
                _sourceMusic = CreateNewSource( "music_source", true );
            }

            if( _sourceMusic.IsPlaying )
            {
                // With forceReplay false, asking for the track already playing does nothing;
                // otherwise that track is stopped, which saves its position.
                if( !forceReplay && _sourceMusic.FileName == filename ) return;
                StopBGMusic();
            }

            // Init with the same name keeps the node's cached clip, so a replay starts without a
            // load.
            _sourceMusic.Init( this, filename, loop );
            _sourceMusic.SetVolume( volume, MasterVolumeMusic );

            // Resume applies only when a time was saved for this file: "theme.wav" stopped at 42.5
            // s restarts at 42.5, otherwise at 0. AudioNode.Play uses 0 when the time is not below
            // the clip length.
            float startTime = resume && _lastMusicTime.ContainsKey( _sourceMusic.FileName ) ? _lastMusicTime[ _sourceMusic.FileName ] : 0.0f;
            AudioOptions options = startTime == 0.0f && delay == 0 ? DEFAULT_AUDIO_OPTIONS : new AudioOptions() { delay = delay , startTime = startTime};
            _sourceMusic.Play( options );
        }

        /// <summary>
        /// Appends ".wav" only when the name has no dot: "click" becomes "click.wav", while
        /// "click.ogg" and "ui.click" are kept. Cache keys use this form.
        /// </summary>
        private string ValidateAudioFilename( string filename )
        {
            if( !filename.Contains( "." ) )
            {
                filename += ".wav";
            }

            return filename;
        }
        
        public void StopBGMusic()
        {
            if( _sourceMusic.FileName != null )
            {
                _lastMusicTime[ _sourceMusic.FileName ] = _sourceMusic.Time;
            }
            _sourceMusic.StopAndFlush();
        }
        
        public void SetMasterVolumeMusic( float newVolume )
        {
            _masterVolumeMusic = Mathf.Max( 0f, newVolume );
            _sourceMusic.ChangeMasterVolume( newVolume );
            PlayerPrefs.SetFloat( MASTER_VOLUME_MUSIC, _masterVolumeMusic );
        }
        
        #endregion

        #region Audio SFX Handling

        public void PlaySFXForAction( string action, float volume = 1.0f )
        {
            if( GameContextModel<ISharedConstants, SharedConstants>.Instance.AudioFileForAction.ContainsKey( action ) )
            {
                PlaySFX( GameContextModel<ISharedConstants, SharedConstants>.Instance.AudioFileForAction[ action ], volume );
            }
        }
        
        public AudioNode PlaySFX( string filename, float volume = 1.0f, float delay = 0 )
        {
            // Returns null without creating a node when the volume or the SFX master volume is
            // zero or less, or the name is empty; callers must check the result.
            if( volume <= 0f || MasterVolumeSFX <= 0f )
            {
                return null;
            }
            
            if( string.IsNullOrEmpty( filename ) )
            {
                return null;
            }

            // Every call gets its own managed node, so repeated plays of one file can overlap.
            AudioNode source = CreateNewSource( "source_" + filename );
            source.Init( this, filename, false );
            source.SetVolume( volume, MasterVolumeSFX );
            
            AudioOptions options = delay == 0 ? DEFAULT_AUDIO_OPTIONS : new AudioOptions() {delay = delay , startTime = 0.0f};
            source.Play( options );

            return source;
        }

        public void PlaySFXNoOverlap( string filename, int period = 10, float volume = 1.0f )
        {
            // A first play reads 0, so the difference is the current frame count. With period 10,
            // a play at frame 100 blocks that file until frame 111, where the difference reaches
            // 11.
            int frameDiff = Time.frameCount - _lastPlayedSFX.GetValueOrDefault( filename );
            if (frameDiff > period)
            {
                PlaySFX( filename, volume );
                _lastPlayedSFX[filename] = Time.frameCount;
            }
        }
        
        public void SetMasterVolumeSFX( float newVolume )
        {
            _masterVolumeSFX = Mathf.Max( 0f, newVolume );
            foreach( AudioNode node in _availableSFXSources )
            {
                node.ChangeMasterVolume( MasterVolumeSFX );
            }
        }
        
        #endregion
        
        #region Custom Load
        public delegate void OnRetrieveAudioAsset( AudioClip clip, AudioOptions options );
        
        /// <summary>
        /// A cache hit runs the callback before this method returns; a miss starts a coroutine that
        /// calls back later. Names are validated here, so callers may omit the extension.
        /// </summary>
        public void GetAsycAudioAsset( string filename, AudioOptions options, OnRetrieveAudioAsset callback )
        {
            filename = ValidateAudioFilename( filename );
            if( _cacheClips.ContainsKey( filename ) )
            {
                if( callback != null ) callback( _cacheClips[ filename ], options );
            }
            else
            {
                StartCoroutine( StartLoadingNewAudioAsset( filename, options, callback ) );
            }
        }

        private IEnumerator StartLoadingNewAudioAsset( string filename, AudioOptions options, OnRetrieveAudioAsset callback )
        {
            AssetLoadRequest assetLoadRequest = AssetManager.Instance.LoadAsset( filename, true );

            if( !assetLoadRequest.IsFinished )
            {
                yield return StartCoroutine( assetLoadRequest );
            }

            AudioClip clip = assetLoadRequest.Asset< AudioClip >();

            // A failed load still calls back, with null, so the waiting node can clean up; nothing
            // is cached.
            if( clip == null )
            {
                if( callback != null ) callback( clip, options );
                yield break;
            }

            // After a one-frame wait, a clip already cached by another load of the same file is
            // used instead, so all nodes share one instance.
            yield return null;
            
            if( clip )
            {
                if( _cacheClips.ContainsKey( filename ) )
                {
                    clip = _cacheClips[ filename ];
                }
                else
                {
                    _cacheClips.Add( filename, clip );
                }
            }
            
            if( callback != null ) callback( clip, options );
        }

        #endregion
        
        #region Managed AudioNodes
        
        public void RegisterAudioNode( AudioNode node )
        {
            if( _availableSFXSources.Contains( node ) ) return;
            _availableSFXSources.Add( node );
        }
        
        public void UnregisterAudioNode( AudioNode node )
        {
            if( !_availableSFXSources.Contains( node ) ) return;
            _availableSFXSources.Remove( node );
        }
        
        private AudioNode CreateNewSource( string name, bool unmanaged = false )
        {
            // Asks ObjectPool for an object under the AudioNode pool name; when none comes back, a
            // new child of this controller is built with a fresh AudioNode.
            var go = ObjectPool.Instance.InstantiateOnObject( gameObject, AudioNode.OBJECT_POOL_NAME );
            AudioNode node = null;
            if( go == null )
            {
                go = new GameObject( name );
                go.transform.SetParent( transform );
                node = go.AddComponent< AudioNode >();
            }
            else
            {
                go.name = name;
                node = go.GetComponent< AudioNode >();
            }

            // Must be set before Init, which reads it to decide registration.
            node.Unmanaged = unmanaged;
            return node;
        }
        #endregion
        
        #region UserSettings

        public void UpdateMusicVolumeWithUserSettings()
        {
            SetMasterVolumeMusic( UserInfo.Instance.MusicSoundEnabled? 1f : 0f );
        }
        
        public void UpdateSFXVolumeWithUserSettings()
        {
            SetMasterVolumeSFX( UserInfo.Instance.EffectsSoundEnabled? 1f : 0f );
        }

        #endregion 
    }
}
