using System;
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.DecorationNodes {
	public class DecorationNodeTypeList : GameContextModel<DecorationNodeTypeListMessage, DecorationNodeTypeList> {
		// For a given node type, return the a randomly selected node id
		public int? GetRandomNodeIdForNodeType (string nodeType, ulong? randSeed) {
			if (Data == null || Data.data == null || string.IsNullOrEmpty(nodeType)) {
				return null;
			}
			DecorationNodeTypeMessage decorationNodeTypeMessage = null;
			if (Data.data.TryGetValue (nodeType, out decorationNodeTypeMessage)) {
				// Defensive check - this shouldn't happen, but we could be working with a property list
				// from a part of the game that could be deactivated and wiped, so its place could be
				// taken up a new version of the game with data we don't understand.
				if (decorationNodeTypeMessage.TotalWeight == 0) {
					return null;
				}

				// Seeding the global Unity generator makes the pick repeatable, and it also
				// changes the sequence for all other callers.
				if (randSeed != null) {
					UnityEngine.Random.seed = (int)randSeed.Value;
				}

				// Generate our weighted random nodeId value
				float weightedRandomValue = UnityEngine.Random.Range (0.0f, 1.0f);

				uint weightIterator = 0;
				for (int i = 0; i < decorationNodeTypeMessage.DecorationNodeTypeEntries.Count; ++i) {
					DecorationNodeTypeEntryMessage decorationNodeTypeEntryMessage = decorationNodeTypeMessage.DecorationNodeTypeEntries[i];
					// Cumulative pick: with weights 1 and 3 (total 4), a roll below 0.25 picks the
					// first entry, otherwise the second.
					if ((float)(decorationNodeTypeEntryMessage.weight + weightIterator) / (float)decorationNodeTypeMessage.TotalWeight > weightedRandomValue) {
						return decorationNodeTypeEntryMessage.nodeId;
					}
					weightIterator += decorationNodeTypeEntryMessage.weight;
				}
			}
			return null;
		}
	}
} //namespace
