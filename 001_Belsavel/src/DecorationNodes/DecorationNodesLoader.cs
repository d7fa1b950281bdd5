/*
 * Instantiates decoration nodes under a target object: the parser finds marker children, the
 * factory loads a node for each, and the loaded-callback parents each result to its marker and
 * groups it by node type. A counter of outstanding loads decides when the batch is done; at that
 * point billboards under the target are collected and the optional completion callback fires once.
 * SetUserDefinedNodeAtIndex changes one user-defined choice and rebuilds every node.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.DecorationNodes {
	public class DecorationNodesLoader {
		public class DecorationNodesLoaderConfig {
			public GameObject targetGO;
			
			public ulong? randomSeed;
			
			public IDecorationNodeDataSource decorationNodeDataSource;
			public IUserDefinedNodesDataSource userDefinedNodesDataSource;

			public DecorationNodesLoaderConfig(GameObject targetGO, ulong? randomSeed, 
					IDecorationNodeDataSource decorationNodeDataSource, IUserDefinedNodesDataSource userDefinedNodesDataSource) {
				
				this.targetGO = targetGO;
				this.randomSeed = randomSeed;
				this.decorationNodeDataSource = decorationNodeDataSource;
				this.userDefinedNodesDataSource = userDefinedNodesDataSource;
			}
		}

		DecorationNodesLoaderConfig _config;
		public DecorationNodesLoaderConfig Config { get; private set; }

		Belsavel.Core.PrefabLoader _prefabLoader;

		/// <summary>
		/// Number of loads not yet reported back, plus one while GenerateNodes is still starting
		/// loads; it is unsigned, so the checks for zero or less only match zero.
		/// </summary>
		uint _asyncNodeLoadCount;
		Action _allNodesLoadedCallback;

		HashSet<GameObject> _billBoards = null;
		public HashSet<GameObject> BillBoards {
			get { return _billBoards ?? (_billBoards = new HashSet<GameObject>()); }
		}

		private const string kNodeTypeKeyExact = "EXACT";
		/// <summary>
		/// Groups loaded nodes by their specifier's node type; nodes without a type, such as exact
		/// ones, share the "EXACT" key.
		/// </summary>
		private Dictionary<string, List<GameObject>> _nodesByNodeType = null;
		public Dictionary<string, List<GameObject>> NodesByNodeType {
			get {
				return _nodesByNodeType ?? (_nodesByNodeType = new Dictionary<string, List<GameObject>>());
			}
		}

		public DecorationNodesLoader(DecorationNodesLoaderConfig config, Belsavel.Core.PrefabLoader prefabLoader) {
			Config = config;
			_prefabLoader = prefabLoader;
		}

		public void GenerateNodes(Action allNodesLoadedCallback = null) {
			_allNodesLoadedCallback = allNodesLoadedCallback;

			if (_billBoards != null) {
				BillBoards.Clear();
			}
			if (_nodesByNodeType != null) {
				NodesByNodeType.Clear();
			}

			List<DecorationNodeSpecifier> nodeSpecifiers = DecorationNodesParser.ParseNodes(Config.targetGO);
			if (nodeSpecifiers != null) {
				// Holds one extra count while starting loads, so a synchronous load cannot finish
				// the batch early.
				++_asyncNodeLoadCount;
				for (int i = 0; i < nodeSpecifiers.Count; ++i) {
					DecorationNodeSpecifier decorationNodeSpecifier = nodeSpecifiers[i];
					// Counted before the call, so a load that reports back synchronously cannot
					// reach zero while later specifiers remain. With two specifiers, the first
					// calling back during the factory call and the second asynchronous, the
					// counter goes 1, 2, 1, 2, then the release call drops it to 1 and the second
					// load's callback reaches 0 and completes the batch.
					++_asyncNodeLoadCount;
					bool didLodingNodeWork = DecorationNodeFactory.GetDecorationNodeFactory().CreateDecorationNodeFromSpecifier (
							decorationNodeSpecifier, Config.randomSeed, Config.decorationNodeDataSource, 
							Config.userDefinedNodesDataSource, _prefabLoader, DecorationNodeLoadedCallback);
					// A false return means no callback will come for this specifier, so its count
					// is taken back.
					if (!didLodingNodeWork) {
						--_asyncNodeLoadCount;
					}
				}
				// Releases the extra count and completes the batch if every load has finished.
				DecorationNodeLoadedCallback(null, null);
			}

			// Covers the case with no markers at all, where the release call never runs and the
			// callback would otherwise stay unfired.
			if (_asyncNodeLoadCount <= 0 && _allNodesLoadedCallback != null) {
				_allNodesLoadedCallback();
				_allNodesLoadedCallback = null;
			}
		}

		/// <summary>
		/// Does nothing without a config and a user-defined source; otherwise every previously
		/// loaded node is destroyed before GenerateNodes builds them all again from the updated
		/// source.
		/// </summary>
		public void SetUserDefinedNodeAtIndex (int nodeIndex, int nodeId) {
			if (Config != null && Config.userDefinedNodesDataSource != null) {
				Config.userDefinedNodesDataSource.SetNodeIdForUserDefinedNodeAtIndex (nodeIndex, nodeId);
				if (NodesByNodeType.Count != 0) {
					foreach (var pair in NodesByNodeType) {
						var nodeList = pair.Value;
						if (nodeList != null) {
							for (int j = 0; j < nodeList.Count; ++ j) {
								UnityEngine.Object.Destroy(nodeList[j]);
							}
						}
					}
					NodesByNodeType.Clear();
				}
				GenerateNodes();
			}
		}

		private void DecorationNodeLoadedCallback (GameObject loadedGO, DecorationNodeSpecifier nodeSpecifier) {
			--_asyncNodeLoadCount;
			if (loadedGO != null) {
				// Parenting with worldPositionStays false plus a zeroed local pose puts the node
				// exactly on its marker, and it takes the target's layer.
				loadedGO.transform.SetParent (nodeSpecifier.parentTransform, false);
				loadedGO.transform.localPosition = Vector3.zero;
				loadedGO.transform.localRotation = Quaternion.identity;
				loadedGO.SetLayerRecursively (Config.targetGO.layer);
				
				string nodeKey = nodeSpecifier.nodeType;
				if (string.IsNullOrEmpty (nodeKey)) {
					nodeKey = kNodeTypeKeyExact;
				}
				if (!NodesByNodeType.ContainsKey (nodeKey)) {
					NodesByNodeType[nodeKey] = new List<GameObject> ();
				}
				NodesByNodeType[nodeKey].Add (loadedGO);
			}
			
			// Billboards are gathered from the whole target hierarchy only after the last load
			// reports back; components that are not MonoBehaviours are skipped.
			if (_asyncNodeLoadCount <= 0) {
				var billboards = Config.targetGO.GetComponentsInChildren<IBillboard>();
				if (billboards != null) {
					BillBoards.Clear();
					for (int i = 0; i < billboards.Length; ++i) {
						if (billboards[i] is MonoBehaviour) {
							BillBoards.Add ((billboards[i] as MonoBehaviour).gameObject);
						}
					}
				}

				if (_allNodesLoadedCallback != null) {
					_allNodesLoadedCallback();
					_allNodesLoadedCallback = null;
				}
			}
		}

		public void RegisterBillboards() {
			foreach (var go in BillBoards) {
				if (go != null) {
					go.SendMessage ("RegisterNow", SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		/// <summary>
		/// Each billboard gets UpdateBillboard before UnregisterNow; destroyed objects are skipped,
		/// and objects with no handler raise no error.
		/// </summary>
		public void UnregisterBillboards() {
			foreach (var go in BillBoards) {
				if (go != null) {
					go.SendMessage ("UpdateBillboard", SendMessageOptions.DontRequireReceiver);
					go.SendMessage ("UnregisterNow", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}// class DecorationNodesLoader
}// namespace Belsavel.DecorationNodes
