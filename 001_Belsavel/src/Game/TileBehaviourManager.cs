/*
 * Forwards per-frame and fixed-step update calls to tile behaviours that have registered for them,
 * using two independent sets. Callers add or remove a behaviour from either set, and repeated adds
 * of the same behaviour register it only once.
 */
using System.Collections.Generic;
namespace Belsavel.Game
{
	public class TileBehaviourManager : Singleton<TileBehaviourManager>
	{
		private HashSet<TileBehaviour> _updateBehaviours = new HashSet<TileBehaviour>();
		private HashSet<TileBehaviour> _fixedUpdateBehaviours = new HashSet<TileBehaviour>();
		public void AddUpdateTileBehaviour(TileBehaviour tileBehaviour)
		{
			this._updateBehaviours.Add(tileBehaviour);
		}
		public void RemoveUpdateTileBehaviour(TileBehaviour tileBehaviour)
		{
			this._updateBehaviours.Remove(tileBehaviour);
		}
		public void AddFixedUpdateTileBehaviour(TileBehaviour tileBehaviour)
		{
			this._fixedUpdateBehaviours.Add(tileBehaviour);
		}
		public void RemoveFixedUpdateTileBehaviour(TileBehaviour tileBehaviour)
		{
			this._fixedUpdateBehaviours.Remove(tileBehaviour);
		}
		private void Update()
		{
			// Enumeration order of a HashSet is unspecified. A behaviour must not add or remove
			// registrations from inside its own Update, because changing a set while it is
			// enumerated throws.
			var enumerator = this._updateBehaviours.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TileBehaviour current = enumerator.Current;
				current.Update();
			}
		}
		private void FixedUpdate()
		{
			var enumerator = this._fixedUpdateBehaviours.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TileBehaviour current = enumerator.Current;
				current.FixedUpdate();
			}
		}
	}
}
