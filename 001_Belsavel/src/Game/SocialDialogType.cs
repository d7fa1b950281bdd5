/*
 * Int-backed social dialog kinds with explicit values from 0 to 4.
 */
namespace Belsavel.Game{
public enum SocialDialogType : int {
	FBConnect = 0,
	Inbox = 1,
	AskForLives = 2,
	Invite = 3,
	ViralGateRequest = 4
}
	
} // end namespace Belsavel.Game
