using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Gives a cell one child object per entity of its item, each with an EntityBehaviour holding
	/// the entity's message and the entity's archetype prefab loaded beneath it. Initializing again
	/// keeps the children of entities still listed and removes the others.
	/// </summary>
	public class MultiEntityItem : MonoBehaviour
	{
		private readonly Dictionary<int, EntityBehaviour> _entities = new Dictionary<int, EntityBehaviour>();

		public void InitializeWithEntities(EntityMessage[] entities)
		{
			var listed = new HashSet<int>();
			foreach (EntityMessage entity in entities)
			{
				listed.Add(entity.entityId);
				EntityBehaviour behaviour;
				if (!_entities.TryGetValue(entity.entityId, out behaviour) || behaviour == null)
				{
					GameObject child = transform.AddChild("Entity " + entity.entityId);
					behaviour = child.AddComponent<EntityBehaviour>();
					_entities[entity.entityId] = behaviour;
					if (!string.IsNullOrEmpty(entity.archetypePrefabName))
					{
						PrefabLoader.InstantiateOnObject(child, entity.archetypePrefabName, loaded => { });
					}
				}
				behaviour.InitWithMessage(entity);
			}

			foreach (int entityId in new List<int>(_entities.Keys))
			{
				if (!listed.Contains(entityId))
				{
					if (_entities[entityId] != null)
					{
						Destroy(_entities[entityId].gameObject);
					}
					_entities.Remove(entityId);
				}
			}
		}
	}
}
