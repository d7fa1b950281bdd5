/*
 * Returned by IBoost.GetUseMethod: instant use, click then select, or automatic use before the
 * game.
 */
namespace Belsavel.Game {

	public enum UseMethod {
		UseMethodInstant,
		UseMethodClickAndSelectToUse,
		UseMethodPreGameAutomatic
	}
}
