using Belsavel.Core;
using Belsavel.Expansion;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// The object standing for one expansion on the board. Tapping it asks its listener to start
	/// the expansion when the expansion lies next to the board and the user has not finished it.
	/// </summary>
	public class ExpansionBehaviour : MonoBehaviour
	{
		private int _expansionId;
		private BoardExpansionFeatureModel _model;
		private IExpansionFeatureListener _listener;

		public void Setup(int expansionId, BoardExpansionFeatureModel model, IExpansionFeatureListener listener)
		{
			_expansionId = expansionId;
			_model = model;
			_listener = listener;
			gameObject.GetOrAddComponent<TappableObject>().listener = gameObject;
		}

		private void OnObjectTapEnded(TappableObject tappable)
		{
			IExpansionMessage expansion = SharedExpansionList.Instance.GetExpansionById(_expansionId);
			UserExpansionMessage userExpansion = _model.UserExpansion(_expansionId);
			if ((userExpansion == null || !userExpansion.IsComplete()) && _model.IsAdjacentExpansion(expansion))
			{
				_listener.StartUserExpansion(_expansionId);
			}
		}
	}
}
