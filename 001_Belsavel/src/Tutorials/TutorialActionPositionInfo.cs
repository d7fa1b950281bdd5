/*
 * The placement a tutorial action reads from its message: camera distance, position offset and the
 * direction of a highlight. A message without position info gives zero values and direction Down.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
	public class TutorialActionPositionInfo : ITutorialActionInfo
	{
		public float Distance;
		public Vector3 Position;
		public Direction Direction;

		public TutorialActionPositionInfo(TutorialActionMessage message)
		{
			LoadFromMessage(message);
		}

		public void LoadFromMessage(TutorialActionMessage message)
		{
			TutorialActionPositionInfoMessage info = message.positionInfo;
			if (info == null)
			{
				return;
			}

			Distance = info.distance;
			Position = info.Position;
			Direction = info.direction;
		}
	}
}
