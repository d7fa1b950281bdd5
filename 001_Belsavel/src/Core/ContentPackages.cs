/*
 * Model of the content package list that yields an empty list, never null, while no instance or no
 * data is present.
 */
using System.Collections.Generic;

namespace Belsavel.Core {
    public class ContentPackages : GameContextModel<ContentPackagesMessage, ContentPackages> {
        public List<PackageMessage> Packages {
            get {
				if (!IsAvailable()) {
					return new List<PackageMessage>();
				}
                return Data.packages;
            }
        }

		public static bool IsAvailable() {
			return IsInstantiated() && Instance.HasData();
		}
    }
}
