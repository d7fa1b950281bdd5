/*
 * Tests whether the cell at x, y lies in the spotlight, and sets up the material of a UI Image.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine.UI;

namespace Belsavel.Game {

	public interface ITutorialSpotlightFilter {
		bool IsInSpotlight (int x, int y);
		void SetupMaterial (Image image);
	}
}
