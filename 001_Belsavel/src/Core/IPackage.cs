/*
 * A named content package that lists its bundles and carries a priority and a minimum level.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Core
{
    public interface IPackage {

        IList <string> Bundles { get; }
		string Name { get; }
        int Priority { get; }
        int MinLevel { get; }	
    }
        
}
