/*
 * Delegate that is told when an animation has finished.
 */
namespace Belsavel.Core {
    public interface IS8MeshDelegate {
        void AnimationDidFinish();
    }

} // end Belsavel.Core
