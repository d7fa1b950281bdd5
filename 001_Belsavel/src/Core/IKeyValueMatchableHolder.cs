/*
 * A matchable that holds a list of key-value matchables.
 */
using System.Collections.Generic;

namespace Belsavel.Core {

	public interface IKeyValueMatchableHolder : IMatchable {
		
		List<KeyValueMatchable> Matchables {get; }
	}
}
