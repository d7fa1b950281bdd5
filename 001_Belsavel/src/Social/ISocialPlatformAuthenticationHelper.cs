/*
 * A social platform authentication helper with cleanup and an automatic-authentication check.
 */
namespace Belsavel.Social
{
	public interface ISocialPlatformAuthenticationHelper
	{
		void	Cleanup();
		bool	CanAuthenticateAutomatically();
	}
}
