/*
 * Supplies the read-only subject and message strings a share sheet uses for mail, SMS, Facebook
 * and Twitter.
 */
using Belsavel.Core.GameContext;

namespace Belsavel.Social
{
	public interface IShareSheetHelperDelegate
	{
		string MailSubject
		{
			get;
		}

		string SmsSubject
		{
			get;
		}

		string FacebookMessage
		{
			get;
		}

		string TwitterMessage
		{
			get;
		}

		string SmsMessage
		{
			get;
		}

        string MailMessage
        {
            get;
        }
	}
}
