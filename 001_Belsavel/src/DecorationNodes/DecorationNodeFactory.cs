/*
 * Resolves a decoration node specifier to a node message, then asks the prefab loader to
 * instantiate that message's prefab and passes the loaded object back with the specifier. An exact
 * specifier looks its id up directly, a type specifier draws a random id of that type using the
 * optional seed, and a user-defined one reads the id stored at an index.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.DecorationNodes
{
	public class DecorationNodeFactory
	{		
		private static DecorationNodeFactory _instance;
		
		public virtual bool CreateDecorationNodeFromSpecifier(DecorationNodeSpecifier nodeSpecifier, ulong? randomSeed,
			                                             IDecorationNodeDataSource decorationNodeDataSource,
			                                             IUserDefinedNodesDataSource userDefinedNodesDataSource,
			                                             PrefabLoader prefabLoader,
			                                             Action<GameObject, DecorationNodeSpecifier> callback=null)
		{
			int? nodeId = null;
			IDecorationNodeMessage decorationNodeMessage = null;

			// A null callback becomes a no-op, so the load completion can always invoke it.
			callback = callback ?? ((a,b)=> {});

			switch (nodeSpecifier.specifierType)
			{
				case DecorationNodeSpecifier.NodeSpecifierType.EXACT:
					decorationNodeMessage = decorationNodeDataSource.GetDecorationNodeMessageForNodeId(nodeSpecifier.nodeId);					
					break;
				case DecorationNodeSpecifier.NodeSpecifierType.TYPE:
					nodeId = decorationNodeDataSource.GetRandomNodeIdForNodeType(nodeSpecifier.nodeType, randomSeed);					
					if (nodeId.HasValue)
					{
						decorationNodeMessage = decorationNodeDataSource.GetDecorationNodeMessageForNodeId(nodeId.Value);
					}
					break;
				case DecorationNodeSpecifier.NodeSpecifierType.USER_DEFINED:

					// With no user data source, the message stays null and the method returns
					// false.
					if (userDefinedNodesDataSource != null)
					{
						nodeId = userDefinedNodesDataSource.GetNodeIdForUserDefinedNodeAtIndex(nodeSpecifier.nodeIndex);
						if (nodeId.HasValue)
						{
							decorationNodeMessage = decorationNodeDataSource.GetDecorationNodeMessageForNodeId(nodeId.Value);
						}
					}

					break;
				default:
					break;
			}

			// The result is true only when a message with a non-empty prefab name exists and the
			// loader returns a non-null request.
			if (decorationNodeMessage != null && !string.IsNullOrEmpty(decorationNodeMessage.BaseDecorationNodeMessage.prefabName))
			{
				IPrefabLoadRequest loadRequest = prefabLoader.InstantiateObject(decorationNodeMessage.BaseDecorationNodeMessage.prefabName, (loadedGO) =>
				{
					callback( loadedGO, nodeSpecifier );
				});

				return (!loadRequest.IsNull());
						
				
			}
		
			return false;
		}
		
		public static DecorationNodeFactory GetDecorationNodeFactory()
		{
			if (_instance == null)
			{
				_instance = new DecorationNodeFactory();
			}
			return _instance;
		}
		
		/// <summary>
		/// Later GetDecorationNodeFactory calls return this instance, and passing null makes the
		/// next call create a fresh default.
		/// </summary>
		public static void SetDecorationNodeFactory(DecorationNodeFactory factoryInstance)
		{
			_instance = factoryInstance;
		}
	}
}
