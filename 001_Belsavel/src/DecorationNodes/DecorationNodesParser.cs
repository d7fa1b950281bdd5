/*
 * Walks a hierarchy for marker objects whose names, split on colons, describe a decoration node,
 * and turns each into a DecorationNodeSpecifier that points at that marker's transform. The name
 * forms are prefix:type:<nodeType> and prefix:exact:<nodeId>, either one optionally followed by
 * userdefined:<index>.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.DecorationNodes {
	public static class DecorationNodesParser {
		// public base string to find the nodes
		public const string kDecorationNodeNameDelimiter = ":";
		private static string[] kDecorationNodeNameDelimiterAsArray = new string[] { kDecorationNodeNameDelimiter };

		public const string kDecorationNodeNameBasePrefix = "decoration_node";

		// look for these strings for the second piece of the info
		public const string kDecorationNodeSpecifierByNodeType = "type";
		public const string kDecorationNodeSpecifierByNodeExact = "exact";

		public const string kDecorationNodeQualifierUserDefined = "userdefined";

		static Dictionary<string, int> _decorationNodeNameMap;
		public static List<DecorationNodeSpecifier> ParseNodes(GameObject targetGO) {
			return ParseDecorationNodesRecursive (targetGO);
		}

		/// <summary>
		/// Depth-first over descendants only, never the root itself; a child's own descendants are
		/// listed before the child. Returns null rather than an empty list when nothing matches.
		/// </summary>
		private static List<DecorationNodeSpecifier> ParseDecorationNodesRecursive(GameObject go) {
			List<DecorationNodeSpecifier> nodeSpecifiers = null;
			for (var iter = go.transform.GetEnumerator(); iter.MoveNext(); ) {
				Transform transform = iter.Current as Transform;
				if (transform.childCount > 0) {
					var nodeSpecifiersFromRecurse = ParseDecorationNodesRecursive (transform.gameObject);
					if (nodeSpecifiersFromRecurse != null) {
						if (nodeSpecifiers == null) {
							nodeSpecifiers = new List<DecorationNodeSpecifier> ();
						}
						nodeSpecifiers.AddRange (nodeSpecifiersFromRecurse);
					}
				}
				GameObject currentGO = transform.gameObject;
				if (!currentGO.name.StartsWith (kDecorationNodeNameBasePrefix)) {
					continue;
				}

				// Empty segments are dropped, so doubled colons are tolerated; the StartsWith test
				// above is only a quick filter, and the first segment must still equal the prefix
				// exactly.
				string[] decorationNodeNameComponents = currentGO.name.Split(kDecorationNodeNameDelimiterAsArray, StringSplitOptions.RemoveEmptyEntries);
				if (decorationNodeNameComponents.Length < 3 || !decorationNodeNameComponents[0].Equals (kDecorationNodeNameBasePrefix)) {
					continue;
				}

				int nodeId = -1;
				string nodeType = null;
				int nodeIndex = -1;
				bool isUserDefined = false;
				// Example: "decoration_node:exact:42:userdefined:3" gives a USER_DEFINED specifier
				// with nodeId 42 and nodeIndex 3, while "decoration_node:type:tree" gives TYPE
				// with nodeId and nodeIndex both -1. int.Parse throws on a non-numeric id or
				// index, and the exception propagates to the caller.
				if (decorationNodeNameComponents.Length == 5 && decorationNodeNameComponents[3].Equals (kDecorationNodeQualifierUserDefined)) {
					isUserDefined = true;
					nodeIndex = int.Parse (decorationNodeNameComponents[4]);
				}

				// Any other second segment is ignored.
				switch (decorationNodeNameComponents[1]) {
				case kDecorationNodeSpecifierByNodeType:
					nodeType = decorationNodeNameComponents[2];
					if (!string.IsNullOrEmpty (nodeType)) {
						if (nodeSpecifiers == null) {
							nodeSpecifiers = new List<DecorationNodeSpecifier> ();
						}
						nodeSpecifiers.Add (new DecorationNodeSpecifier (
								isUserDefined ? DecorationNodeSpecifier.NodeSpecifierType.USER_DEFINED : DecorationNodeSpecifier.NodeSpecifierType.TYPE, 
								nodeId, nodeType, nodeIndex, currentGO.transform));
					}
					break;
				case kDecorationNodeSpecifierByNodeExact:
					nodeId = int.Parse (decorationNodeNameComponents[2]);
					if (nodeSpecifiers == null) {
						nodeSpecifiers = new List<DecorationNodeSpecifier> ();
					}
					nodeSpecifiers.Add (new DecorationNodeSpecifier (
							isUserDefined ? DecorationNodeSpecifier.NodeSpecifierType.USER_DEFINED : DecorationNodeSpecifier.NodeSpecifierType.EXACT, 
							nodeId, nodeType, nodeIndex, currentGO.transform));
					break;
				}
			}
			return nodeSpecifiers;
		}
	}// class DecorationNodesParser
}// namespace Belsavel.DecorationNodes
