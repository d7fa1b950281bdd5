/*
 * Keeps the gate list keyed by source id. Awake registers this model as the gate dictionary. Every
 * data update rebuilds the map from the message and then tells GateManager to refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Gate;
using Belsavel.Game.Gate;

namespace Belsavel.Game.Gate
{
public class AppGateDictionary : GameContextModel<AppGateListMessage>, Belsavel.Gate.IGateDictionary
	{
		Dictionary<int, IGate> _gateMap = new Dictionary<int, IGate>();
		
		void Awake()
		{
			GateDictionaryFactory.SetGateDictionary(this);
		}
		
		public IGate LoadBySourceId(int sourceId)
		{
			return _gateMap.GetValueOrDefault(sourceId);
		}
		
		protected override void HandleDataUpdated(AppGateListMessage data)
		{
			// The map is cleared first, so null data leaves it empty and returns before
			// RefreshGates is called.
			_gateMap.Clear();
			if (data == null || data.values == null)
			{
				return;
			}
			
			for (int i = 0; i < data.values.Length; i++)
			{
				IGate gate = new AppGate(data.values[i]);
				// Dictionary.Add throws if two gates share a source id.
				_gateMap.Add(gate.sourceId, gate);
			}
			
			GateManager.Instance.RefreshGates();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<IGate> GetEnumerator()
		{
			foreach (var item in _gateMap)
			{
				yield return item.Value;
			}			
		}
	}
}
