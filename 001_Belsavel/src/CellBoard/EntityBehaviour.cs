/*
 * Holds the entity message given to InitWithMessage; it is null until that call.
 */
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class EntityBehaviour : MonoBehaviour
	{
		public EntityMessage EntityMessage { get; private set; }

		public void InitWithMessage( EntityMessage entityMessage )
		{
			EntityMessage = entityMessage;
		}
	}
}
