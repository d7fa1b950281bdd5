/*
 * Reads the expansion messages out of the shared game context dictionary, keyed by id. Both
 * accessors return something usable, an empty collection or null, before any data arrives.
 */
using System.Collections;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// The board expansions the game offers, keyed by expansion id.
	/// </summary>
	public class SharedExpansionList : GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>
	{
		public ICollection Expansions
		{
			get { return Data == null || Data.data == null ? (ICollection)new object[0] : Data.data.Values; }
		}

		public IExpansionMessage GetExpansionById(int expansionId)
		{
			object expansion = null;
			if (Data != null && Data.data != null)
			{
				// A missing id leaves expansion null, and the cast below also gives null for a
				// value that is not an IExpansionMessage.
				Data.data.TryGetValue(expansionId, out expansion);
			}
			return expansion as IExpansionMessage;
		}
	}
}
