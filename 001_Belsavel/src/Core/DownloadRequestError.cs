/*
 * Request that carries only an error message, has no download behind it, and reads as already
 * finished at full progress with a null asset.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class DownloadRequestError<T> : DownloadRequest<T> where T : class {
        readonly string _errorMessage;

        /// <summary>
        /// Passing null works because every member that reads the download is overridden here.
        /// </summary>
        public DownloadRequestError(string errorMessage) : base (null) {
            _errorMessage = errorMessage;
        }

        public override string Error {
            get {
                return _errorMessage;
            }
        }

        public override T DownloadAsset {
            get {
                return null;
            }
        }

        public override bool IsFinished {
            get {
                return true;
            }
        }

        public override float Progress {
            get {
                return 1;
            }
        }

        public override bool MoveNext() {
            return false;
        }
    }
}
