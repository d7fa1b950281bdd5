/*
 * Holds the start and end frame numbers of one named animation.
 */
namespace Belsavel.Game
{
	public struct FrameRange
	{
		public int startFrame;
		public int endFrame;

		public FrameRange(int start, int end)
		{
			this.startFrame = start;
			this.endFrame = end;
		}
	}


}
