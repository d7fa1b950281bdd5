/*
 * Holds a serialized array of sprites and indexes them by name in Awake so that PackedSpriteCodex
 * can fetch one; on duplicate names the first sprite in the array wins, and unknown names return
 * null.
 */
#region Using Directives

using System.Collections.Generic;
using UnityEngine;

#endregion

namespace Belsavel.Core
{
	public class PackedSpriteReference : MonoBehaviour
	{
		[SerializeField, ReadOnlyAttribute] private Sprite[] _sprites;
		private Dictionary<string, Sprite> _spriteDictionary = new Dictionary<string, Sprite>();

		void Awake()
		{
			for (int i = 0; i < _sprites.Length; i++)
			{
				if (_spriteDictionary.ContainsKey(_sprites[i].name))
				{
					continue;
				}

				_spriteDictionary.Add(_sprites[i].name, _sprites[i]);
			}
		}

		public Sprite GetPackedSpriteReference(string spriteName)
		{
			Sprite sprite = null;
			_spriteDictionary.TryGetValue(spriteName, out sprite);

			return sprite;
		}
	}
}
