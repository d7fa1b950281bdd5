/*
 * Sets the app frame rate, vsync and anti-aliasing, and maps asset names to tiered variants. The
 * frame rate comes either from a rate the client supplies or from the device tier and rate found
 * in shared constants. A lazily created single instance subscribes to game context updates when
 * initialized and recomputes whenever the AppConstants key changes.
 */
using UnityEngine;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;
using System.Collections.Generic;
using System;
using Belsavel.Puzzle;
using Belsavel.CellBoard;
using Belsavel.UI;

namespace Belsavel.Core
{
    /// <summary>
    /// Asset registry determines the asset quality to used based on device
    /// and provides utility functions to get an asset name.
    /// </summary>
    public class AssetRegistry
    {
        /// <summary>
        /// Last applied server rate; together with _currentDeviceTier it lets RefreshQualityLevel
        /// skip work when nothing has changed.
        /// </summary>
        private int _targetFrameRateFromServer;
		private int _targetFrameRateFromClient;
        private AssetQuality _currentDeviceTier = AssetQuality.High;
        private static AssetRegistry _instance = null;

        private AssetRegistry(){}

        public static AssetRegistry Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new AssetRegistry();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Initialize it where ever you need.
        /// </summary>
        public void Initialize()
        {
            // A client rate of zero means the server or tier settings decide.
            InitializeWithTargetFrameRate(0);
        }

		public void InitializeWithTargetFrameRate(int targetFrameRate)
		{
			_targetFrameRateFromClient = targetFrameRate;
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			RefreshQualityLevel();
		}

        /// <summary>
        /// Gets the actual name of the asset using the tier.
        /// </summary>
        /// <returns>The tiered asset name, or null if none is registered.</returns>
        /// <param name="assetName">Asset name.</param>
        public string GetAssetName(string assetName)
        {
            string output;
            // On a missing key TryGetValue leaves output null, and null is returned.
            GameContextModel<ISharedConstants,SharedConstants>.Instance.QualityTieredAssets.TryGetValue(assetName, out output);
            return output;
        }

        private void RefreshQualityLevel()
        {
			// A positive client rate always wins and skips the tier, server rate and anti-aliasing
			// logic.
			if (_targetFrameRateFromClient > 0)
			{
				Application.targetFrameRate = _targetFrameRateFromClient;
				SetVSyncCountIfNecessary();
				return;
			}

            AssetQuality newQuality = AssetQuality.High;
            // Without shared constants, the previous server rate and High are used.
            int targetFrameRate = _targetFrameRateFromServer;
            if (SharedConstants.IsAvailable())
            {
                targetFrameRate = GameContextModel<ISharedConstants, SharedConstants>.Instance.TargetFrameRate;
                newQuality = GameContextModel<ISharedConstants,SharedConstants>.Instance.DeviceTier;
                // Anti-aliasing is applied before the change check, so it is set on every refresh
                // that has constants.
                QualitySettings.antiAliasing = GameContextModel<ISharedConstants, SharedConstants>.Instance.AntiAliasing;
            }

            // On a first call without constants, High and rate 0 match the initial field values,
            // so no frame rate is set.
            if (_currentDeviceTier.Equals(newQuality) && _targetFrameRateFromServer == targetFrameRate)
            {
                return;
            }

            _targetFrameRateFromServer = targetFrameRate;
            // An undefined tier value is ignored and the previous tier kept, though the new rate
            // is still stored.
            if (Enum.IsDefined(typeof(AssetQuality), newQuality))
            {
                _currentDeviceTier = newQuality;
            }

            // Example: server rate 0 with Medium gives 30 fps; server rate 45 gives 45 whatever the
            // tier.
            if (_targetFrameRateFromServer > 0 )
            {
                Application.targetFrameRate = _targetFrameRateFromServer;
            }
            else if (_currentDeviceTier == AssetQuality.Low)
            {
                Application.targetFrameRate = 30;
            }
            else if (_currentDeviceTier == AssetQuality.Medium)
            {
                Application.targetFrameRate = 30;
            }
            else
            {
                Application.targetFrameRate = 60;
            }

            SetVSyncCountIfNecessary();
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey("AppConstants"))
            {
                RefreshQualityLevel();
            }
        }

        private void SetVSyncCountIfNecessary()
        {
            // Vsync is on only at 60 fps or more; for example, 30 or 45 fps run with vsync off.
            if (Application.targetFrameRate >= 60)
            {
                QualitySettings.vSyncCount = 1;
            }
            else
            {
                QualitySettings.vSyncCount = 0;
            }
        }
    }
}
