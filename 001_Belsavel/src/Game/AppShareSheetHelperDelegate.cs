/*
 * Supplies the localized subjects and messages that a share sheet uses for mail, SMS, Facebook and
 * Twitter. Each property reads its text from the shared app-strings model under its own
 * SHARE_SHEET key. Nothing is cached, so every property read performs a fresh lookup.
 */
using Belsavel.Social;
using GameContextModel = Belsavel.Core.GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, Belsavel.Core.AppStrings>;

namespace Belsavel.Game
{
	/// <summary>
	/// Implements the share-sheet delegate contract only through the read-only properties below.
	/// The constructor does no setup.
	/// </summary>
	public class AppShareSheetHelperDelegate : IShareSheetHelperDelegate
	{
		public AppShareSheetHelperDelegate ()
		{
		}
		
		#region IShareSheetHelperDelegate implementation

		public string MailSubject {
			get {
				return GameContextModel.Instance.StringForKey("SHARE_SHEET:MAIL_SUBJECT");
			}
		}

		public string SmsSubject {
			get {
				return GameContextModel.Instance.StringForKey("SHARE_SHEET:SMS_SUBJECT");
			}
		}

		public string FacebookMessage {
			get {
				return GameContextModel.Instance.StringForKey("SHARE_SHEET:FACEBOOK_MESSAGE");
			}
		}

		public string TwitterMessage {
			get {
				return GameContextModel.Instance.StringForKey("SHARE_SHEET:TWITTER_MESSAGE");
			}
		}

		public string SmsMessage {
			get {
				return GameContextModel.Instance.StringForKey("SHARE_SHEET:SMS_MESSAGE");
			}
		}

		public string MailMessage {
			get {
				return GameContextModel.Instance.StringForKey("SHARE_SHEET:MAIL_MESSAGE");
			}
		}
		
		#endregion
	}

}
