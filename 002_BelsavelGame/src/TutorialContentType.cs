/*
 * Tutorial content kinds, numbered implicitly from zero, so reordering the members changes their
 * values.
 */
using Belsavel.Core;

// Auto-generated statics, do not modify.
namespace Belsavel.Game
{
    public enum TutorialContentType : int
    {
        TutorialContentTypeImageDisplay,
        TutorialContentTypeImageSequence,
        TutorialContentTypeImageSlideshow,
        TutorialContentTypeVideo,
    }
}
