/*
 * Generic lookup that fetches a decoration node message by node id from this model's data,
 * returning default(T) when there is no data or no entry.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.DecorationNodes {
	public class DecorationNodeList<T, S> : GameContextModel<DecorationNodeListMessage, S> where T : IDecorationNodeMessage where S : MonoBehaviour {
		public T GetDecorationNodeMessageByNodeId (int nodeId) {
			if (Data == null || Data.data == null) {
				return default(T);
			}
			object decorationNodeMessage;
			if (Data.data.TryGetValue (nodeId, out decorationNodeMessage)) {
				return (T)decorationNodeMessage;
			}
			return default(T);
		}
	}
} //namespace
