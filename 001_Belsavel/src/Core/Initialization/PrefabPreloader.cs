/*
 * Pools a configured list of prefabs over time and reports progress as pooling callbacks counted
 * against the summed preload amounts. Settings live in a PrefabPreloaderData and may be
 * overwritten from the game context when a key is set. Preloading starts from Start when
 * PreloadPrefabsOnStart is on, or from an explicit PreloadPrefabs call. The coroutine waits the
 * optional delay, then requests each entry from PrefabPooler and waits in proportion to its amount
 * before the next. Completion fires once the callback count equals the total.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    public class PrefabPreloader : MonoBehaviour, IProgressNotifier
    {
        [SerializeField] private PrefabPreloaderData _preloadData;

        private int _prefabCount;
        private int _prefabsLoaded;
        private PrefabLoader _prefabLoader;
        /// <summary>
        /// Set at the end of Start; until then Progress reports 0 even if preloading was already
        /// requested.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Lets Start skip its own preload when PreloadPrefabs was called first, e.g. right after
        /// the component is added.
        /// </summary>
        private bool _preloadRequested;

        public event System.Action<IProgressNotifier> ProgressUpdatedEvent = delegate { };
        public event System.Action<IProgressNotifier> ProgressCompleteEvent = delegate { };

        public float Progress { get { return PrefabLoadProgress; } }

        #region MonoBehaviour Functions
        private void Start()
        {
            TryLoadSettingsFromGameContext();

            if (PreloadPrefabsOnStart && !_preloadRequested)
            {
                PreloadPrefabs();
            }

            _isInitialized = true;
        }

        private void TryLoadSettingsFromGameContext()
        {
            if (string.IsNullOrEmpty(GcPreloadKey))
            {
                return;
            }

            var preloadInfo = PrefabPreloadInfoMap.Instance.GetPreloadInfo(GcPreloadKey);
            if (preloadInfo == null)
            {
                return;
            }

            // These setters write into the PreloadData instance, so game-context values also
            // change any other object that holds the same PrefabPreloaderData.
            PreloadedPrefabs = preloadInfo.PreloadedPrefabEntries;
            AmortizeOverMiliseconds = preloadInfo.AmortizeOverMiliseconds;
            DelayMiliseconds = preloadInfo.DelayMiliseconds;
        }
        #endregion

        #region Public Functions

        public void PreloadPrefabs()
        {
            _preloadRequested = true;
            // Settings are reloaded here too, so a call made before Start still picks up the
            // game-context values.
            TryLoadSettingsFromGameContext();
            StartCoroutine(PreloadPrefabsAmortized());
        }

        private IEnumerator PreloadPrefabsAmortized()
        {
            _prefabsLoaded = 0;
            _prefabCount = GetTotalPreloadCount();
            // With nothing to pool both events fire at once, and PrefabLoadProgress is then 1
            // because the count is 0.
            if (_prefabCount <= 0)
            {
                ProgressUpdatedEvent(this); // We still call this event so progress info is updated
                ProgressCompleteEvent(this);
                yield break;
            }

            if (DelayMiliseconds > 0)
            {
                yield return new WaitForSeconds(DelayMiliseconds * 0.001f);
            }

            // Spreads the budget per instance: 5000 ms over entries of 10 and 40 gives 100 ms
            // each, so the waits are 1 s after the first entry and 4 s after the second.
            float totalMsPerPrefab = AmortizeOverMiliseconds / (float)_prefabCount;

            for (int i = 0; i < PreloadedPrefabs.Length;)
            {
                PreloadedPrefabEntry preloadEntry = PreloadedPrefabs[i];

                if (AllowRemoteAssetLoading)
                {
                    PrefabPooler.PoolPrefab(preloadEntry.name, preloadEntry.preloadedAmount, HandlePrefabPooled, 5);
                }
                else
                {
                    PrefabPooler.PoolLocalPrefab(preloadEntry.name, preloadEntry.preloadedAmount, HandlePrefabPooled, 5);
                }

                if (totalMsPerPrefab > 0f)
                {
                    yield return new WaitForSeconds(totalMsPerPrefab * preloadEntry.preloadedAmount * 0.001f);
                }
                i++;
            }
        }

        private void HandlePrefabPooled(string name, bool success)
        {
            if (!success)
            {
            }

            UpdateProgress();
        }

        private int GetTotalPreloadCount()
        {
            int count = 0;
            for (int i = 0; i < PreloadedPrefabs.Length; i++)
            {
                count += PreloadedPrefabs[i].preloadedAmount;
            }

            return count;
        }

        private void UpdateProgress()
        {
            _prefabsLoaded++;
            ProgressUpdatedEvent(this);

            // Completion needs the callback count to equal the summed preloadedAmount exactly.
            if (_prefabsLoaded == _prefabCount)
            {
                ProgressCompleteEvent(this);
            }
        }

        #endregion

        #region Properties

        public string GcPreloadKey
        {
            set { PreloadData.gcPreloadKey = value; }
            get { return PreloadData.gcPreloadKey; }
        }

        public bool PreloadPrefabsOnStart
        {
            set { PreloadData.preloadPrefabsOnStart = value; }
            get { return PreloadData.preloadPrefabsOnStart; }
        }

        public bool AllowRemoteAssetLoading
        {
            set { PreloadData.allowRemoteAssetLoading = value; }
            get { return PreloadData.allowRemoteAssetLoading; }
        }

        public int AmortizeOverMiliseconds
        {
            set { PreloadData.amortizeOverMiliseconds = value; }
            get { return PreloadData.amortizeOverMiliseconds; }
        }

        public int DelayMiliseconds
        {
            set { PreloadData.delayMiliseconds = value; }
            get { return PreloadData.delayMiliseconds; }
        }

        public PreloadedPrefabEntry[] PreloadedPrefabs
        {
            set { PreloadData.preloadedPrefabs = value; }
            get { return PreloadData.preloadedPrefabs; }
        }

        /// <summary>
        /// Represents the current progress for the prefabs in this loader.  Will return 1 if for some reason
        /// this loader has not actually been told to start preloading.
        /// </summary>
        public float PrefabLoadProgress
        {
            get
            {
                if (!_isInitialized)
                {
                    return 0;
                }

                if (_prefabCount == 0)
                {
                    return 1;
                }

                // E.g. 30 of 50 callbacks gives 0.6.
                return _prefabsLoaded / (float)_prefabCount;
            }
        }

        public PrefabPreloaderData PreloadData
        {
            set { _preloadData = value; }
            get
            {
                // Created on first access, so the properties above never read through a null data
                // object.
                if (_preloadData == null)
                {
                    _preloadData = new PrefabPreloaderData();
                }
                return _preloadData;
            }
        }
        #endregion
    }
}
