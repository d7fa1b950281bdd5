/*
 * Orders downloadable packages so content near the player's progress comes first. The furthest
 * level reached in the normal world maps to a world number n. The order is world n, a combined
 * package of older worlds' obstacle bundles, world_icons, world n+1, older worlds from n-1 down to
 * 2, then the later worlds, and finally every leftover package sorted by ascending priority.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Puzzle;
using Belsavel.Levels;

namespace Belsavel.Game
{
	public class AppPackageManagerAssistant : IPackageManagerAssistant
	{
		public AppPackageManagerAssistant ()
		{
		}

		public IList<IPackage> PrioritizePackages(ICollection<IPackage> packages)
		{
			int furthestLevelInNormalWorld = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance);
			int numWorldsAvailable = GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(furthestLevelInNormalWorld);

			Dictionary<string, IPackage> remainingPackages = new Dictionary<string, IPackage>();
					// Package names must be unique, because Dictionary.Add throws on a repeated
					// key.
					foreach (var package in packages) {
						remainingPackages.Add(package.Name, package);
					}

			var result = new List<IPackage>();
			var packageList = new List<string>() {
				Worlds.PackageWorldKey(numWorldsAvailable),
				"previous_obstacles",
				"world_icons",
				Worlds.PackageWorldKey(numWorldsAvailable+1)
			};

			//Combine obstacle bundles of earlier worlds into one package
			PackageMessage previousObstaclesMessage = new PackageMessage();
			previousObstaclesMessage.name = "previous_obstacles";
			previousObstaclesMessage.bundles = new List<string>();

			// World 1 is never listed here or in the later list, so its package, if present, ends
			// up among the priority-sorted leftovers. Obstacle bundles are copied into the
			// combined package and also stay in their world packages.
			for (int previousWorld = numWorldsAvailable-1; previousWorld >= 2; previousWorld--) {
				string worldKey = Worlds.PackageWorldKey(previousWorld);

				IPackage worldPackage = remainingPackages.GetValueOrDefault(worldKey);
				if (worldPackage == null) {
					continue;
				}

				packageList.Add(worldKey);

				for (int bundleIndex = 0; bundleIndex < worldPackage.Bundles.Count; bundleIndex++) {
					if (worldPackage.Bundles[bundleIndex].Contains("obstacle")) {
						previousObstaclesMessage.bundles.Add(worldPackage.Bundles[bundleIndex]);
					}
				}
			}

			if (!previousObstaclesMessage.bundles.IsEmpty()) {
				IPackage previousObstaclesPackage = new Package(previousObstaclesMessage);
				remainingPackages.Add(previousObstaclesPackage.Name, previousObstaclesPackage);
			}

			// Example: n = 4 with six worlds gives world 4, previous_obstacles, world_icons, world
			// 5, world 3, world 2, world 6, and the loop below skips any absent names.
			for (int j = (numWorldsAvailable + 2); j <= GameContextModel<WorldsMessage, Worlds>.Instance.NumberOfWorlds(); j++) {
				packageList.Add(Worlds.PackageWorldKey(j));
			}

			for (int k = 0; k < packageList.Count; k++) {
				IPackage P = remainingPackages.GetValueOrDefault(packageList[k]);
				if (P == null) {
					continue;
				}
				result.Add(P);
				remainingPackages.Remove(packageList[k]);
			}

			if (!remainingPackages.IsEmpty<string, IPackage>()) {
				List<IPackage> rest = remainingPackages.Values.ToList<IPackage>();
				// List.Sort is not stable, so packages with equal priority have no guaranteed
				// order.
				rest.Sort(new PackageComparer());
				result.AddRange(rest);
			}

			return result;
		}

		private class PackageComparer : IComparer<IPackage> {
			public PackageComparer( ) {
			}

			public int Compare (IPackage x, IPackage y)
			{
				if (x.Priority < y.Priority ) {
					return -1;
				}
				if (x.Priority > y.Priority) {
					return 1;
				}

				return 0;
			}
		}
	}
}
