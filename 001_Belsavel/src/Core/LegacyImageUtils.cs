using System;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;

namespace Belsavel.Core {

	public static class LegacyImageUtils
	{
		public static string CrossPromoQuestThumbnailImageUrlWithFileName (string fileName)
		{
			var cdnPath = GameContextModel<ISharedConstants, SharedConstants>.Instance.CrossPromoQuestThumbnailImagePath;
			// check to avoid re-appending the cdn path
			if (string.IsNullOrEmpty (cdnPath) || fileName.Contains (cdnPath)) {
				return fileName;
			}
			string cdnVersion;
			if (GameContextModel<GameContextMessage, GameContextCdn>.Instance.HasData ()) {
				cdnVersion = GameContextModel<GameContextMessage, GameContextCdn>.Instance.ContentCdnVersion;
			} else {
				cdnVersion = "1"; // always pass a version otherwise the image won't be cached by UIWebview
			}

			return string.Format ("{0}{1}?v={2}&x=1", cdnPath, fileName, cdnVersion);
		}
	}
}
