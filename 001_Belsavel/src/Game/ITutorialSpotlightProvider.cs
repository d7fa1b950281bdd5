/*
 * Returns the spotlight filter to use for a tutorial highlight type.
 */
using UnityEngine;

namespace Belsavel.Game {

	public interface ITutorialSpotlightProvider {

		ITutorialSpotlightFilter SpotlightFilterForType (TutorialHighlightType highlightType);
	}
}
