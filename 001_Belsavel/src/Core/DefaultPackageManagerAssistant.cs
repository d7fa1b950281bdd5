/*
 * Sorts packages by ascending Priority into a new list, so priorities 3, 1, 2 come out as 1, 2, 3,
 * and ties keep their input order.
 */
using System.Collections.Generic;
using System.Linq;

using Belsavel.Core.AssetManagement;

namespace Belsavel.Core {
    public class DefaultPackageManagerAssistant : IPackageManagerAssistant {
        public IList<IPackage> PrioritizePackages(ICollection<IPackage> packages) {
            return packages.OrderBy(p => p.Priority).ToList();
        }
    }
}
