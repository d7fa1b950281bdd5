/*
 * Changes CanvasGroup settings on a set of objects for a tutorial step and puts them back on Undo.
 * Execute saves a snapshot of each object's current state, then overwrites only the properties
 * that were given a value. Undo replays those snapshots and removes any CanvasGroup that Execute
 * had to add.
 */
using UnityEngine;
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.Actions
{
	/// <summary>
	/// Tutorial action that sets canvas group properties
	/// </summary>
	public class GameActionSetCanvasGroupProperties : IGameAction
    {
		/// <summary>
		/// A null setting is left unchanged on each object; set these fields before calling
		/// Execute.
		/// </summary>
		public bool? interactable;
		public bool? blocksRaycasts;
		public bool? ignoreParentGroups;
		public float? alpha;
		public GameObject[] _gameObjects = new GameObject[]{};
		private Dictionary<GameObject, CanvasGroupState> _previousCanvasStateMap;

		private class CanvasGroupState
        {
            private bool _interactable;
			private bool _blocksRaycasts;
			private bool _ignoreParentGroups;
			private float _alpha = 1f;
			private bool _hasComponent;

			public CanvasGroupState(GameObject gameObject)
            {
				Save(gameObject);
			}

			public void Save(GameObject gameObject)
            {
				CanvasGroup savedCanvasGroup = gameObject.GetComponent<CanvasGroup>();
				// Records whether the object had a CanvasGroup before Execute, which decides
				// whether Restore writes values back or removes the component.
				_hasComponent = (savedCanvasGroup != null);
				if(_hasComponent)
                {
					_alpha = savedCanvasGroup.alpha;
					_ignoreParentGroups = savedCanvasGroup.ignoreParentGroups;
					_interactable = savedCanvasGroup.interactable;
					_blocksRaycasts = savedCanvasGroup.blocksRaycasts;
				}
			}

			public void Restore(GameObject gameObject)
            {
				if(!_hasComponent)
                {
					// The object had no CanvasGroup before, so the one Execute added is removed
					// rather than left with default values.
					gameObject.RemoveComponent<CanvasGroup>();
					return;
				}
				
				CanvasGroup canvasGroupComponent = gameObject.GetOrAddComponent<CanvasGroup>();
				canvasGroupComponent.alpha = _alpha;
				canvasGroupComponent.ignoreParentGroups = _ignoreParentGroups;
				canvasGroupComponent.blocksRaycasts = _blocksRaycasts;
				canvasGroupComponent.interactable = _interactable;
			}
		}

		public GameActionSetCanvasGroupProperties(GameObject[] gameObjects)
        {
			_gameObjects = gameObjects;
			_previousCanvasStateMap = new Dictionary<GameObject, CanvasGroupState>();
		}

		/// <summary>
		/// Sets the Properties for a canvas group
		/// </summary>
		public void Execute()
        {
			foreach(GameObject gameObject in _gameObjects)
            {
				if(gameObject == null)
                { 
					continue;
				}
				
				// The snapshot is taken before GetOrAddComponent, so an object without a
				// CanvasGroup is recorded as having none.
				CanvasGroupState cachedState = new CanvasGroupState(gameObject);
				// Only the first snapshot of an object is kept, since a later one would record
				// values that Execute has already changed.
				if(!_previousCanvasStateMap.ContainsKey(gameObject))
				{
					_previousCanvasStateMap.Add(gameObject, cachedState);
				}
				
				CanvasGroup canvasGroupComponent = gameObject.GetOrAddComponent<CanvasGroup>();
				
				canvasGroupComponent.interactable = interactable ?? canvasGroupComponent.interactable;
				canvasGroupComponent.blocksRaycasts = blocksRaycasts ?? canvasGroupComponent.blocksRaycasts;
				canvasGroupComponent.ignoreParentGroups = ignoreParentGroups ?? canvasGroupComponent.ignoreParentGroups;
				canvasGroupComponent.alpha = alpha ?? canvasGroupComponent.alpha;
			}
		}

		public void Stop()
        {
		}

		/// <summary>
		/// Restore the game objects to their previous state
		/// </summary>
		public void Undo()
        {
			foreach(GameObject gameObject in _previousCanvasStateMap.Keys)
            {
				// Unity's null check skips objects destroyed since Execute.
				if(gameObject == null)
                { 
					continue;
				}
				
				CanvasGroupState cachedState = _previousCanvasStateMap[gameObject];
				cachedState.Restore(gameObject);
			}
			_previousCanvasStateMap.Clear();
		}
    }
}
