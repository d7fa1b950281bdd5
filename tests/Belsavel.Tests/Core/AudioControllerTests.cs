// C11: music and sound effects through AudioController, with the music volume kept in PlayerPrefs.
using System;
using Belsavel.Audio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Core
{
    /// <summary>
    /// Each test resets the player loop before and after, and the saved music volume is deleted
    /// afterwards so one test's value cannot reach the next.
    /// </summary>
    public class AudioControllerTests : IDisposable
    {
        private const string MusicVolumeKey = "MasterVolumeMusic";

        public AudioControllerTests()
        {
            PlayerLoop.Reset();
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            PlayerPrefs.DeleteKey(MusicVolumeKey);
        }

        // The controller as a scene holds it: its intro music set before it wakes.
        private static AudioController MakeController(AudioClip introMusic)
        {
            var go = new GameObject("AudioController");
            go.SetActive(false);
            var audio = go.AddComponent<AudioController>();
            audio.introMusic = introMusic;
            go.SetActive(true);
            return audio;
        }

        private static AudioSource MusicSource(AudioController audio)
        {
            return audio.transform.Find("music_source").GetComponent<AudioSource>();
        }

        [Fact]
        public void IntroMusicPlaysAtTheSavedVolumeAndVolumeChangesAreSaved()
        {
            // The volume is saved before the controller is made, so the 0.25 read from the music
            // source must come from PlayerPrefs when the controller wakes.
            PlayerPrefs.SetFloat(MusicVolumeKey, 0.25f);
            // 44100 samples at 44100 Hz in one channel make a clip one second long.
            var intro = AudioClip.Create("intro", 44100, 1, 44100, false);
            AudioController audio = MakeController(intro);

            AudioSource music = MusicSource(audio);
            Assert.True(music.isPlaying);
            Assert.Same(intro, music.clip);
            Assert.Equal(0.25f, music.volume);

            audio.SetMasterVolumeMusic(0.5f);
            Assert.Equal(0.5f, music.volume);
            // GetFloat would return its default of 1 if nothing were written, so reading 0.5 shows
            // that SetMasterVolumeMusic saved the value.
            Assert.Equal(0.5f, PlayerPrefs.GetFloat(MusicVolumeKey, 1f));

            audio.StopBGMusic();
            Assert.False(music.isPlaying);
        }

        [Fact]
        public void MusicGivenADelayStartsOnceTheDelayHasPassed()
        {
            AudioController audio = MakeController(AudioClip.Create("win", 44100, 1, 44100, false));
            audio.PlayBGMusic("win", true, true, false, 0.5f); // as a won level's music

            AudioSource music = MusicSource(audio);
            // Fifteen frames are not enough for the delay to pass, so the clip's time is still
            // zero; 45 frames in all are enough.
            PlayerLoop.RunFrames(15);
            Assert.Equal(0f, music.time);
            PlayerLoop.RunFrames(30);
            Assert.True(music.time > 0f);
        }

        [Fact]
        public void EffectsPlayFromAButtonUnlessMutedAndAreRemovedWhenDone()
        {
            AudioController audio = MakeController(AudioClip.Create("click", 44100, 1, 44100, false));
            audio.StopBGMusic();

            audio.SetMasterVolumeSFX(0f);
            // With the effects volume at zero, PlaySFX creates nothing and returns null.
            Assert.Null(audio.PlaySFX("click"));

            audio.SetMasterVolumeSFX(1f);
            var button = new GameObject("Button").AddComponent<AudioButtonClick>();
            button.AudioFileName = "click";
            button.GetComponent<Button>().onClick.Invoke();

            // The effect's node is a child named source_ plus the file name, here source_click.
            Transform effect = audio.transform.Find("source_click");
            Assert.NotNull(effect);
            Assert.True(effect.GetComponent<AudioNode>().IsPlaying);

            PlayerLoop.RunFrames(150);
            // Unity's == is true for a destroyed object, which is why this compares with null
            // instead of using Assert.Null.
            Assert.True(effect == null);
        }
    }
}
