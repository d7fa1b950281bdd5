/*
 * Maps CTA state names to prefab names, returning null for an unknown state.
 */
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class CTAInfo : GameContextModel<CTAInfoMessage, CTAInfo>
	{
		public string PrefabNameForState(string stateName)
		{
			string prefabName;
			Data.data.TryGetValue(stateName, out prefabName);
			return prefabName;
		}
	}
}
