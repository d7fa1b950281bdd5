/*
 * Tracks which content packages the client may download. Packages is built lazily from the
 * ContentPackages game context model and is discarded whenever a context update includes that key.
 * PackagesEligibleForDownload filters it by the user's level, plus any names forced in through
 * AddPackageToEligibleDownloads. The cached result is recomputed when the level changes or the
 * update flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;

namespace Belsavel.Game
{
	public class AppPackageReporter : IPackageReporter
	{
		private HashSet<string> _packageNamesToDownloadNow = new HashSet<string>();

		private int _oldUserLevel = 0;
		private bool _shouldUpdateEligiblePackages = false;

		private Dictionary<string, IPackage> _packages;
		public IDictionary<string, IPackage> Packages {
			get {
				if (_packages == null) {
					_packages = new Dictionary<string, IPackage>();

					// Null messages are skipped, and a later message with a name already seen
					// replaces the earlier one.
					if (GameContextModel<ContentPackagesMessage, ContentPackages>.Instance.Packages != null) {
						for (int i = 0; i < GameContextModel<ContentPackagesMessage, ContentPackages>.Instance.Packages.Count; i++) {
							PackageMessage message = GameContextModel<ContentPackagesMessage, ContentPackages>.Instance.Packages[i];
							if (message != null) {
								Package package = new Package(message);
								_packages[package.Name] = package;
							}
						}
					}
				}

				return _packages;
			}
		}


		private Dictionary<string, IPackage> _packagesEligibleForDownload = new Dictionary<string, IPackage>();
		public IDictionary<string, IPackage> PackagesEligibleForDownload {
			get {
				int userLevel = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level;

				// Below the configured minimum download level, the previously cached set is
				// returned untouched, and nothing is recomputed until the user reaches that level.
				if ((AppConstants.IsAvailable())
					&& userLevel < GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinPackageDownloadLevel) {
					return _packagesEligibleForDownload;
				}

				if (_shouldUpdateEligiblePackages || userLevel != _oldUserLevel) {
					_packagesEligibleForDownload.Clear();
					_oldUserLevel = userLevel;

					foreach (var p in Packages) {
						bool packageEligible = false;

						// Example: at level 12 a package with MinLevel 10 qualifies, while one
						// with MinLevel 15 qualifies only if its name was forced in.
						if (userLevel >= p.Value.MinLevel) {
							packageEligible =  true;
						} else if (_packageNamesToDownloadNow.Contains(p.Value.Name)) {
							packageEligible = true;
						}

						if (packageEligible) {
							_packagesEligibleForDownload [p.Value.Name] = p.Value;
						}
					}
				}

				return _packagesEligibleForDownload;
			}
		}

		public void AddPackageToEligibleDownloads(string packageName) {
			if (_packageNamesToDownloadNow.Contains(packageName)) {
				return;
			}

			_packageNamesToDownloadNow.Add(packageName);
			// Setting the flag makes the next read of PackagesEligibleForDownload rebuild the set.
			_shouldUpdateEligiblePackages = true;
		}

		public AppPackageReporter ()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		private void HandleOnGameContextUpdated (Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("ContentPackages")) {
				_packages = null;
				_shouldUpdateEligiblePackages = true;
			}
		}

	}
}
