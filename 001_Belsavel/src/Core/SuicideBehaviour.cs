/*
 * Destroys its own GameObject in Start, before its first Update.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public class SuicideBehaviour : MonoBehaviour
	{
		private void Start()
		{
			Destroy(gameObject);
		}
	}
}
