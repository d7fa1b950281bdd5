/*
 * A typed list of AppItemMessage entries that adds nothing to BaseItemList.
 */
using Belsavel.Items;
using Belsavel.Core;

namespace Belsavel.Game
{
	
	public class AppItemList : BaseItemList<AppItemMessage, AppItemList>
	{
		public AppItemList()
		{
		}
		
	}
	
}
