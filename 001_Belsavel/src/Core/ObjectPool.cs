/*
 * Keeps reusable scene objects in per-key stacks under this singleton's transform, deactivated
 * until requested. Objects come in through AddObject, or through AddObjectAsync, which queues them
 * and moves them onto their stacks one frame later in a single coroutine. InstantiateObject and
 * InstantiateOnObject pop the most recently pooled live object, reactivate it and restart its
 * particle systems on the next frame. Trim destroys surplus objects for one key, and Clear
 * destroys every stacked object while keeping the keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Belsavel.Core
{
	public class ObjectPool : Singleton<ObjectPool>
	{
		/// <summary>
		/// True while an AddPendingObjects coroutine is waiting, so a burst of async adds in one
		/// frame shares a single coroutine.
		/// </summary>
		private bool _pendingAddScheduled = false;
		private List<PendingObject> _pendingObjects = new List<PendingObject>();
		/// <summary>
		/// Pool key to a LIFO stack of inactive objects; stacks are created on first lookup and
		/// never removed.
		/// </summary>
		private Dictionary<string, Stack<GameObject>> _objects = new Dictionary<string, Stack<GameObject>>();
		
		public ObjectPool() {}

		public GameObject InstantiateObject(string poolKey)
		{
			if (string.IsNullOrEmpty (poolKey)) {
				return null;
			}
			return Instantiate(null, poolKey);
		}

		public GameObject InstantiateOnObject(GameObject parent, string poolKey)
		{
			if (parent == null || string.IsNullOrEmpty (poolKey)) {
				return null;
			}
			return Instantiate(parent, poolKey);
		}

		public bool AddObject(GameObject gameObject, string poolKey, int limit)
		{
			return AddObjectInternal (gameObject, poolKey, limit, false);
		}

		public bool AddObjectAsync(GameObject gameObject, string poolKey, int limit)
		{
			return AddObjectInternal (gameObject, poolKey, limit, true);
		}

		private bool AddObjectInternal(GameObject gameObject, string poolKey, int limit, bool addAsync)
		{
			if (gameObject == null || string.IsNullOrEmpty (poolKey)) {
				return false;
			}
			
			var objects = ObjectsForKey (poolKey);
			
			// Only objects already pushed onto the stack are counted against the limit.
			if (objects != null && objects.Count >= limit) {
				return false;
			}
			
			// Passing false keeps the object's local position, rotation and scale values as they
			// were, now relative to the pool.
			gameObject.transform.SetParent (this.transform, false);
			gameObject.SetActive (false);
			
			if (addAsync) {
				var pendingObject = new PendingObject () {
					poolKey = poolKey, 
					objectToPool = gameObject
				};
				
				this._pendingObjects.Add (pendingObject);
				
				if (!this._pendingAddScheduled) {
					StartCoroutine (AddPendingObjects ());
					this._pendingAddScheduled = true;
				}
			} else {
				// ObjectsForKey returns null only for an empty key, which the check above already
				// rejected, so the stack exists here.
				objects.Push (gameObject);
			}
			return true;
		}

		private IEnumerator AddPendingObjects()
		{
			// Waits one frame before moving every queued object onto its stack, then resets the
			// flag so the next async add schedules a new pass.
			yield return null;
			
			for (int i = 0; i < this._pendingObjects.Count; ++i) {
				var objects = ObjectsForKey (this._pendingObjects[i].poolKey);
				objects.Push (this._pendingObjects[i].objectToPool);
			}
			
			this._pendingObjects.Clear ();
			this._pendingAddScheduled = false;
		}

		public bool HasObject(string poolKey)
		{
			var objects = ObjectsForKey (poolKey);
			
			// On an unknown key this still creates an empty stack as a side effect.
			return (objects != null && objects.Count > 0);
		}

		public void Trim(string poolKey, int newLimit)
		{
			var objects = ObjectsForKey (poolKey);
			if (objects == null) {
				return;
			}
			
			// Nothing happens when the limit is negative or not below the current count; for
			// example, with 5 stacked and newLimit 2, three are popped and destroyed.
			if (newLimit < 0 || newLimit >= objects.Count) {
				return;
			}

            while (objects.Count > newLimit)
            {
                var destroyObject = objects.Pop();
                GameObject.Destroy(destroyObject);
            }
		}

        /// <summary>
        /// Objects still waiting in the async queue are not touched here.
        /// </summary>
        public void Clear(bool immediate)
        {
            var enumerator = _objects.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var stack = enumerator.Current.Value;
                var stackEnumerator = stack.GetEnumerator();
                while (stackEnumerator.MoveNext())
                {
                    var gameObject = stackEnumerator.Current;
                    if (immediate)
                    {
                        GameObject.DestroyImmediate(gameObject);
                    }
                    else
                    {
                        GameObject.Destroy(gameObject);
                    }
                }
                stack.Clear();
            }
        }

		private GameObject Instantiate(GameObject parent, string prefabName)
		{			
			var objects = ObjectsForKey (prefabName);
			
			GameObject go = null;
			// Entries whose objects were destroyed elsewhere compare equal to null in Unity; they
			// are popped and dropped until a live one turns up or the stack empties.
			while (objects != null && objects.Count > 0) {
				go = objects.Pop ();
				if (go != null) {
					break; // Found copy
				}
			}
			if (go != null) {
				if (parent != null) {
					go.transform.SetParent (parent.transform, false);
					// Only a reparented object is snapped to its new parent's origin; otherwise it
					// stays where it was under the pool.
					go.transform.localPosition = Vector3.zero;
				}
				go.SetActive (true);
				StartCoroutine(PlayParticleSystems (go));
			}
			return go;
		}
		
		private IEnumerator PlayParticleSystems(GameObject gameObject)
		{
			// Waits a frame after activation, then plays only systems flagged playOnAwake,
			// provided the object is still alive and active.
			yield return null;
			
			if (gameObject != null && gameObject.activeInHierarchy) {
				var systems = gameObject.GetComponentsInChildren<ParticleSystem>();
				foreach (var system in systems) {
					if (system != null && system.playOnAwake) {
						system.Play ();
					}
				}
			}
			
		}
		
		private Stack<GameObject> ObjectsForKey(string poolKey)
		{
			if (string.IsNullOrEmpty (poolKey)) {
				return null;
			}
			
			Stack<GameObject> objects = _objects.GetValueOrDefault (poolKey);
			if (objects == null) {
				objects = new Stack<GameObject>();
				_objects.Add (poolKey, objects);
			}
			
			return objects;
		}

		private struct PendingObject
		{
			public string poolKey;
			public GameObject objectToPool;
		}
	}
}
