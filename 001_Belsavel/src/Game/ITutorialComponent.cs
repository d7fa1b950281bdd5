using UnityEngine;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game {

	/// <summary>
	/// Interface a prefab needs to conform to in order to assume responsibility for
	/// an action in the puzzle board tutorial.
	/// </summary>
	public interface ITutorialComponent {
		
		/// <summary>
		/// Called immediately after the prefab has been added to the board.
		/// </summary>
		/// <param name="message_">Message.</param>
		/// <param name="parentGameObject">Parent game object.</param>
		/// <param name="actionType">Action type.</param>
		/// <param name="board">Board.</param>
		void Setup (ProtobufMessage message_, GameObject parentGameObject, TutorialActionType actionType, AppPuzzleBoard board);

		/// <summary>
		/// Let the prefab cleanup its affects on the board once the board is deconstructed.
		/// </summary>
		void CleanUp ();
	}
} // end namespace Belsavel.Game
