/*
 * Instantiates named prefabs as children of a host object, trying ObjectPool first and otherwise
 * loading through AssetManager on a coroutine. PrefabLoader keeps the name, fallback and callback
 * of the latest request in fields, so each new call replaces them, and OnEnable restarts a load
 * that was running when the component was disabled. Each call returns a PrefabLoadRequest tied to
 * the loader, which cancels only while it is still the latest request. Failed loads raise the
 * static LoadFailed event and fall back to a given prefab or a cube. DestroyObject returns objects
 * to the pool when the pool accepts them.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Belsavel.Core
{
    public static class IPrefabLoadRequestExtensions
    {
        /// <summary>
        /// Detects the shared null request by exact type, so a subclass of NullPrefabLoadRequest
        /// would not count as null.
        /// </summary>
        public static bool IsNull( this IPrefabLoadRequest loadRequest )
        {
            return loadRequest.GetType() == typeof( NullPrefabLoadRequest );
        }
    }


	public class PrefabLoadRequest : IPrefabLoadRequest
	{
		private PrefabLoader _prefabLoader;
		
		public PrefabLoadRequest( PrefabLoader loader )
		{
			_prefabLoader = loader;
		}
		
		public void Cancel()
		{
			if ( _prefabLoader != null )
			{
				// Only the latest request may stop the loader, so cancelling an older handle
				// leaves a newer load running; either way the handle drops its loader, and later
				// calls do nothing.
				if ( _prefabLoader.LastLoadRequest == this )
				{
					_prefabLoader.CancelInstantiation();
				}
			
				_prefabLoader = null;
			}
		}
	}
	
	public class PrefabLoader : MonoBehaviour
	{
		[SerializeField] private string _prefabName;
		[SerializeField] private GameObject _fallbackPrefab;
		[SerializeField] private bool _worldPositionStays;
	
		private Action<GameObject> _callback;
		private bool _isLoading;
		/// <summary>
		/// Set in OnDisable and cleared in OnEnable, so OnEnable restarts a load only after an
		/// actual disable.
		/// </summary>
		private bool _wasDisabled;

		public IPrefabLoadRequest LastLoadRequest { get; private set; }

		private string _objectPoolingPrefix = string.Empty;
		public string ObjectPoolingPrefix
		{
			get { return _objectPoolingPrefix; }
			set { _objectPoolingPrefix = value; }
		}

		private int _objectPoolingLimit = 1;
		/// <summary>
		/// Default limit passed to ObjectPool.AddObject by the instance DestroyObject overload.
		/// </summary>
		public int ObjectPoolingLimit
		{
			get { return _objectPoolingLimit; }
			set { _objectPoolingLimit = value; }
		}

		public static event PrefabLoaderFailureEventHandler LoadFailed;

		public bool IsLoading { get { return _isLoading; } }
	
		protected virtual void Awake()
		{
			if ( string.IsNullOrEmpty( _prefabName ) == false )
			{
				InstantiateObject();
			}
		}

		void OnEnable()
		{
			// The restart reuses the stored name, fallback and callback.
			if ( _isLoading == true && _wasDisabled == true)
			{
				InstantiateObject();
			}

			_wasDisabled = false;
		}

		void OnDisable()
		{
			_wasDisabled = true;
		}
	
		public IPrefabLoadRequest InstantiateObject(string prefabName, GameObject fallbackPrefab, Action<GameObject> callback)
		{
			// These overwrite the fields that OnEnable reuses, so the latest call decides what a
			// restart loads.
			this._prefabName = prefabName;
			this._fallbackPrefab = fallbackPrefab;
			this._callback = callback;
			return InstantiateObject();
		}
	
		public IPrefabLoadRequest InstantiateObject(string prefabName, Action<GameObject> callback)
		{
			return InstantiateObject(prefabName, this._fallbackPrefab, callback);
		}

		public void DestroyObject( GameObject obj, string prefabName )
		{
			// The pool key is the prefix plus the name, so "ui_" and "Button" give "ui_Button",
			// which is the key InstantiateObject looks up.
			DestroyObject( obj, ObjectPoolingPrefix + prefabName, ObjectPoolingLimit );
		}

		public static void DestroyObject( GameObject obj, string poolKey, Dictionary<string,int> poolLimits )
		{
			if ( poolLimits == null )
			{
				Destroy( obj );
				return;
			}

			DestroyObject( obj, poolKey, poolLimits.GetValueOrDefault( poolKey ) );
		}

		public static void DestroyObject( GameObject obj, string poolKey, int poolLimit )
		{
			bool added = false;
			
			if ( ObjectPool.Instance != null )
			{
				added = ObjectPool.Instance.AddObject( obj, poolKey, poolLimit );
			}
			
			// The object is destroyed only when there is no pool or the pool refuses it; an object
			// the pool accepts stays alive for reuse.
			if ( added == false && obj != null )
			{
				Destroy ( obj );
			}
		}
		
		/// <summary>
		/// Loads the prefab onto the given object and passes the instance to the callback delegate.
		/// Will use the first instance found in the Object Pool with the given prefabName.
		/// </summary>
		/// <param name="onObject">Object to instantiate on.</param>
		/// <param name="prefabName">Prefab name.</param>
		/// <param name="callback">Callback Delegate.</param>
		/// <param name="objectPoolPrefx">Object pool key prefix.</param>
		public static IPrefabLoadRequest InstantiateOnObject( GameObject onObject, string prefabName, Action<GameObject> callback = null, string objectPoolPrefx = "" )
		{
			if ( string.IsNullOrEmpty( prefabName ) || onObject == null )
			{
				return NullPrefabLoadRequest.Instance;
			}

			// First see if we can find a cached version of this object already..
			GameObject cachedPrefab = ObjectPool.Instance.InstantiateOnObject( onObject, objectPoolPrefx + prefabName );
			if ( cachedPrefab != null )
			{
				// A no-op default lets the pooled path call the callback without a null check.
				callback = callback ?? new Action<GameObject>(a => {});

				callback( cachedPrefab );

				return NullPrefabLoadRequest.Instance;
			}

			PrefabLoader prefabLoader = onObject.GetOrAddComponent<PrefabLoader>();

			return prefabLoader.InstantiateObject(prefabName, callback);
		}

		public void CancelInstantiation()
		{
			if ( this._isLoading )
			{
				// Stops every coroutine on this component, not only the prefab load.
				this.StopAllCoroutines();
				this._isLoading = false;
			}
		}

		private IPrefabLoadRequest InstantiateObject()
		{
			// Returns the null request without touching the pool or starting a coroutine, but the
			// fields set by the public overloads stay changed.
			if (!isActiveAndEnabled)
			{
				return NullPrefabLoadRequest.Instance;
			}

			GameObject instantiatedObject = ObjectPool.Instance.InstantiateObject( ObjectPoolingPrefix + _prefabName );
			if ( instantiatedObject != null )
			{
				instantiatedObject.transform.SetParent ( transform, _worldPositionStays );

				if ( _callback != null )
				{
					_callback( instantiatedObject );
				}
			}
			else
			{
				StartCoroutine( InstantiateObjectAsync( _prefabName, _fallbackPrefab, _worldPositionStays, _callback ) );
			}

			// A new request is made even on the pooled path, so older handles can no longer
			// cancel.
			LastLoadRequest = new PrefabLoadRequest ( this );

			return LastLoadRequest;
		}
		
		IEnumerator InstantiateObjectAsync( string prefabName, GameObject fallbackPrefab, bool worldPositionStays, Action<GameObject> callback )
		{
			// Set inside the coroutine, so it is true only while the asset request is being
			// stepped.
			this._isLoading = true;
			
			AssetLoadRequest request = AssetManager.Instance.LoadAsset(  prefabName + ".prefab", true );
			// The request is stepped by hand, one MoveNext per frame, until it reports no more
			// steps.
			while ( request.MoveNext() ) 
			{
				yield return null;
			}
			
			this._isLoading = false;
			
			GameObject obj = null;
			
			if ( string.IsNullOrEmpty ( request.Error ) )
			{
				GameObject requestObject = request.Asset<GameObject>();
				if (requestObject != null)
				{
					obj = GameObject.Instantiate( requestObject );
				}
			}	
			
			if (obj == null  )
			{
				// Reached on an error, on a null asset and on an asset that is not a GameObject.
				OnLoadFailed( new PrefabLoaderFailureEventArgs( prefabName ) );

				obj = InstantiateFallbackPrefab( fallbackPrefab );
			}
			
			// obj is non-null here because both fallback paths create an object.
			obj.transform.SetParent( transform, worldPositionStays );
			if ( callback != null )
			{
				callback( obj );
			}
		}

		void OnLoadFailed( PrefabLoaderFailureEventArgs eventArgs )
		{
			if ( LoadFailed != null )
			{
				LoadFailed( this, eventArgs );
			}
		}
		
		GameObject InstantiateFallbackPrefab( GameObject fallbackPrefab )
		{
			if ( fallbackPrefab != null )
			{
				return GameObject.Instantiate( fallbackPrefab );
			}

			var obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
			// A cube primitive comes with a BoxCollider; it is removed before the cube is
			// returned.
			obj.RemoveComponent<BoxCollider>();
			return obj;
		}
	}
}
