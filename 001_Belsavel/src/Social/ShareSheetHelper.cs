/*
 * Lazily created singleton share-sheet service; its setup and share methods have empty bodies.
 */
namespace Belsavel.Social
{    
	public class ShareSheetHelper {
	
		private static ShareSheetHelper _instance;
	
		public ShareSheetHelper() {
		}
	
		public static ShareSheetHelper Instance {
			get {
				if (_instance == null) {
					_instance = new ShareSheetHelper();
				}
				return _instance;
			}
		}
	
		public void Initialize(IShareSheetHelperDelegate setupDelegate) {
		}
		
		public void ShareScreenShot() {
		
		}
		
		private void ShareTexture(string data) {
        
		}
		
		public bool IsAvailable(int levelId) {
			// Returns false for any levelId, so callers are never offered sharing.
			return false;
		}
	}
}
