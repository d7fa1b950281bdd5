/*
 * Highlights the first game object resolved from the message's info, aimed by the message's
 * direction and position, and undoes the highlight when the action ends. If no object is found
 * nothing is highlighted and ending does nothing.
 */
using UnityEngine;
using Belsavel.Actions;
using Belsavel.Core;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionHighlightGameObject : TutorialAction
	{
		private GameActionHighlightTransform _highlightTransformAction;
		
		private TutorialActionGameObjectInfo _gameObjectInfo;
		private TutorialActionPositionInfo _positionInfo;

		public TutorialActionHighlightGameObject()
		{
		}

		public override void OnActionStarted()
		{
			GameObject gameObject = _gameObjectInfo.GetObjectList().GetFirst();
			if (gameObject != null)
			{
				// Every argument except direction and position is fixed for all tutorials.
				_highlightTransformAction = new GameActionHighlightTransform(gameObject.transform, false, 0,
                    _positionInfo.Direction, _positionInfo.Position, true, true, Vector3.zero);
				_highlightTransformAction.Execute();
			}
		}
		
		public override void OnActionEnded()
		{
			if (_highlightTransformAction != null)
			{
				_highlightTransformAction.Undo();
			}
		}

		public override void LoadFromMessage(TutorialActionMessage message)
		{
			_gameObjectInfo = new TutorialActionGameObjectInfo(message);
			_positionInfo = new TutorialActionPositionInfo(message);
			
			base.LoadFromMessage(message);
		}	
	}
}
