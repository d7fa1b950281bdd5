/*
 * Game-context model whose data, the user item dictionary, is exposed as UserItems.
 */
#region

using Belsavel.Core;

#endregion

namespace Belsavel.CellBoard
{
	public class UserItemList : GameContextModel<UserItemDictionaryMessage, UserItemList>
	{
		public UserItemDictionaryMessage UserItems
		{
			get { return Data; }
		}
	}
}
