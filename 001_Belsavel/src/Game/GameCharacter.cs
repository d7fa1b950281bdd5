/*
 * Int-backed game characters: None is 0, and five characters are numbered 1 to 5.
 */
namespace Belsavel.Game {
	public enum GameCharacter : int {
		None = 0,
		Piper = 1,
	    Chloe = 2,
	    Ulf = 3,
	    Teddi = 4,
	    Rolo = 5,
	}
}
