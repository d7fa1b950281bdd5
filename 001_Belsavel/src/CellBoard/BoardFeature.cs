/*
 * Base for board components. Awake subscribes to game context updates before running HandleAwake,
 * and OnDestroy unsubscribes before HandleOnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.CellBoard
{
	public abstract class BoardFeature : MonoBehaviour
	{
		protected bool Initialized { get; set; }
		void Awake ()
		{
			Initialized = false;
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			HandleAwake();
		}

		void Start ()
		{
			HandleStart();
		}

		void OnDestroy ()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			HandleOnDestroy();
		}

		virtual protected void HandleAwake () {}
		virtual protected void HandleStart () {}
		virtual protected void HandleOnDestroy () {}

		void HandleOnGameContextUpdated (Dictionary<string, object> updatedKeys)
		{
			// The first update always reloads. After that, only updates that carry a "Board" key
			// do.
			if (updatedKeys.ContainsKey("Board") || !Initialized) {
				Initialized = true;
				ReloadData();
			}
		}
		
		abstract protected void ReloadData ();
	}
}
