/*
 * Serializable single-layer choice by name, giving its index and one-bit mask.
 */
using UnityEngine;

namespace Belsavel.Core
{
	[System.Serializable]
	public class LayerMaskSingle
	{
		public string layerName = "Default";

		public int valueIndex
		{
			get
			{
				return LayerMask.NameToLayer(layerName);
			}
		}

		public int value
		{
			get
			{
				// Layer 8 gives 256.
				return 1 << valueIndex;
			}
		}
	}
}
