/*
 * A boost item with an icon name and a use method. AttemptToUse can take a tile slot and a board
 * controller, and both default to null.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Game {
	public interface IBoost {
		
		AppItemMessage Item {get;set;}
        string BoostIconName();
        UseMethod GetUseMethod ();
        bool AttemptToUse (TileSlot slot = null, AppBoardController boardController = null);

	}
}
