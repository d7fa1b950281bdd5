/*
 * Reports every known package and the packages eligible for download, both as dictionaries keyed
 * by string, and marks a package eligible by its name.
 */
using System.Collections.Generic;

namespace Belsavel.Core
{
	public interface IPackageReporter {
		
		IDictionary <string, IPackage> Packages {get;}
		IDictionary <string, IPackage> PackagesEligibleForDownload {get;}
		void AddPackageToEligibleDownloads(string packageName);
	}

} // end Belsavel.Core
