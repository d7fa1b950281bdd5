/*
 * Turns an unordered collection of packages into a list ordered by priority.
 */
using System.Collections.Generic;


namespace Belsavel.Core
{
	public interface IPackageManagerAssistant {
		
		IList <IPackage> PrioritizePackages(ICollection <IPackage> packages);	
	}
	
}
