/*
 * Represents a load that has already failed: it is finished at once, at progress 1, carries the
 * given error message, and Asset always returns null.
 */
namespace Belsavel.Core
{
    public class AssetLoadRequestError : AssetLoadRequest
    {
        string _errorMessage;

        public AssetLoadRequestError(string errorMessage)
        {
            _errorMessage = errorMessage;
        }

        public override T Asset<T>()
        {
            return null;
        }

        public override string Error
        {
            get { return _errorMessage; }
        }

        public override bool IsFinished { get { return true; } }

        public override float Progress { get { return 1.0f; } }
    }
}
