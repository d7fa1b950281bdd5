/*
 * Looks up the item ids of an end-game bundle in the model's loaded bundle data, giving null when
 * no data is loaded or the bundle id is unknown.
 */
namespace Belsavel.EndGameBundles
{
	public class EndGameBundleDictionary : Belsavel.Core.GameContextModel<EndGameBundleDictionaryMessage, EndGameBundleDictionary> 
	{
		#region Long class definition

        public int[] ItemIdsInBundle(int bundleId)
        {
            // Before any data is loaded there is nothing to look up, so the result is null rather
            // than an error.
            if(HasData() == false)
            {
                return null;
            }
            if (Data.data.ContainsKey(bundleId))
            {
                EndGameBundleInfoMessage bundleInfo = Data.data[bundleId];
                // The stored array itself is returned, so a caller that changes it also changes
                // the model's data.
                return bundleInfo.itemIds;
            }
            return null;
        }
	
		#endregion //Long class definition
	}
}
