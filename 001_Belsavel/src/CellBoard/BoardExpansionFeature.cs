/*
 * Builds one wrapper object for each enabled expansion under an "Expansions" child and hands each
 * one to ExpansionBehaviour along with a shared model, which does the start and finish work. Awake
 * destroys this object if the model type or wrapper prefab is not set. Otherwise it builds the
 * views and records itself in a static field so the static lookups can reach it. ReloadData,
 * called by BoardFeature on board context updates, throws away the whole container and builds it
 * again. Lookups find wrappers by the "Expansion x:.. z:.." name that Initialize gives them, so
 * the two name formats must match.
 */
using UnityEngine;
using Belsavel.Expansion;
using TypeReferences;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
	public class BoardExpansionFeature : BoardFeature,
										 IExpansionFeatureListener
	{
		GameObject _view;
		public GameObject ExpansionViewContainer { get { return _view; } }
		public ExpansionBehaviour expansionWrapperPrefab;
		[ClassExtends(typeof(BoardExpansionFeatureModel), IncludeBase = true)]
		public ClassTypeReference featureModelType;
		protected BoardExpansionFeatureModel _cachedModel;
		/// <summary>
		/// Created on first use through Activator from featureModelType, so the chosen type needs a
		/// public parameterless constructor and must derive from BoardExpansionFeatureModel for the
		/// cast. HandleAwake checks the type before Initialize first reads this property.
		/// </summary>
		protected virtual BoardExpansionFeatureModel Model 
		{
			get
			{
				if (_cachedModel == null)
					_cachedModel = (BoardExpansionFeatureModel)System.Activator.CreateInstance(featureModelType.Type);
				return _cachedModel;
			}
		}

		/// <summary>
		/// Set only after a successful Awake and cleared on destroy. The static getters return null
		/// while it is unset, including when Awake destroyed the object because it was not
		/// configured.
		/// </summary>
		private static BoardExpansionFeature _instance = null;
		public static GameObject GetAnyActiveExpansionSign()
		{
			if (_instance == null)
				return null;
			return _instance.GetAnyExpansionSign();
		}
		
		public static GameObject GetActiveExpansionWithExpansionId(int expansionId)
		{
			if (_instance == null)
				return null;
			return _instance.GetExpansionWithExpansionId(expansionId);
		}

		protected override void HandleAwake ()
		{
			// _instance is not set on these early returns, so the static lookups keep returning
			// null.
			if (featureModelType == null || featureModelType.Type == null) {
				Destroy(gameObject);
				return;
			}
			if (expansionWrapperPrefab == null) {
				Destroy(gameObject);
				return;
			}
			
			Initialize();
			_instance = this;
		}
		
		protected override void HandleOnDestroy ()
		{
			_instance = null;
		}

		protected override void ReloadData ()
		{
			Initialize();
		}

		protected virtual void Initialize ()
		{
			// On a rebuild, destroying the old container also removes every wrapper under it.
			// Coroutines started by this component are stopped as well.
			if (_view != null) {
				Destroy(_view);
				StopAllCoroutines();
			}

			_view = transform.AddChild("Expansions");
			_view.transform.parent = transform;
			_view.transform.localPosition = Vector3.zero;

			foreach (object expansion in GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.Expansions) {
				
				IExpansionMessage baseExpansion = expansion as IExpansionMessage;

				if (baseExpansion.BaseExpansion.IsDisabled ()) {
					continue;
				}
				
				// A null record means the user never touched this expansion, and it is still
				// shown. Only records in the NeedClick state are skipped.
				UserExpansionMessage userExpansion = Model.UserExpansion (baseExpansion.BaseExpansion.expansionId);
				
				if (userExpansion != null && userExpansion.ExpansionState == UserExpansionMessage.UserExpansionState.NeedClick) {
					// We need to hide expansions that are not started.
					continue;
				}
				
				Vector3 center = baseExpansion.BaseExpansion.GetCenter();
				int serverX = baseExpansion.BaseExpansion.GetServerX ();
				int serverZ = baseExpansion.BaseExpansion.GetServerZ ();
				
				GameObject expansionObject = (GameObject)Instantiate (expansionWrapperPrefab.gameObject);
				expansionObject.transform.parent = _view.transform;
				expansionObject.transform.localPosition = center;
				// This name is the key that GetExpansionWithExpansionId searches for. For example,
				// server coordinates 3 and 5 give "Expansion x:3 z:5".
				expansionObject.name = string.Format ("Expansion x:{0} z:{1}", serverX, serverZ);
				
				ExpansionBehaviour behaviour = expansionObject.GetComponent<ExpansionBehaviour> ();
				
				behaviour.Setup (baseExpansion.BaseExpansion.expansionId, Model, this);
			}
		}

		public GameObject GetExpansionWithExpansionId(int expansionId)
		{
			IExpansionMessage expansion = GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.GetExpansionById(expansionId);
			int serverX = expansion.BaseExpansion.GetServerX ();
			int serverZ = expansion.BaseExpansion.GetServerZ ();
			string findString = string.Format ("Expansion x:{0} z:{1}", serverX, serverZ);
			// GameObject.Find only sees active objects. It returns null for expansions that
			// Initialize skipped, such as disabled or NeedClick ones.
			return GameObject.Find(findString);
		}

		/// <summary>
		/// Returns the first wrapper, in child order, that has at least one child of its own.
		/// Wrappers with no children are treated as showing no sign.
		/// </summary>
		public virtual GameObject GetAnyExpansionSign ()
		{
			if (ExpansionViewContainer == null || ExpansionViewContainer.transform.childCount == 0) {
				return null;
			}
			for (int i = 0; i < ExpansionViewContainer.transform.childCount; i++) {
				if (ExpansionViewContainer.transform.GetChild(i).childCount > 0) {
					return ExpansionViewContainer.transform.GetChild(i).gameObject;
				}
			}
			return null;
		}

		public virtual bool StartUserExpansion (int expansionId)
		{
			return Model.StartUserExpansion(expansionId);
		}
		public void FinishUserExpansion (int expansionId, int groundTileId = 0)
		{
			Model.FinishUserExpansion(expansionId, groundTileId);
		}
	}
}
