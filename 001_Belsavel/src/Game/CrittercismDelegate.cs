using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// Hands the crash reporter's user and metadata to the Crittercism SDK.
	/// </summary>
	public class CrittercismDelegate : ICrashReporterDelegate
	{
		public string CrashReporterName
		{
			get { return "Crittercism"; }
		}

		public void SetUserIdentifier(string userIdentifier)
		{
			Crittercism.SetUsername(userIdentifier);
		}

		public void SetUserLevel(int level)
		{
			Crittercism.SetValue("level", level.ToString());
		}

		public void SetKeyValue(string key, string value)
		{
			Crittercism.SetValue(key, value);
		}

		public void LeaveBreadcrumb(string breadcrumb)
		{
			Crittercism.LeaveBreadcrumb(breadcrumb);
		}
	}
}
