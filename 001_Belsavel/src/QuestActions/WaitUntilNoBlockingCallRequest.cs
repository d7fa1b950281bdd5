using System.Collections;
using Belsavel.Core.API;

namespace Belsavel.Core.Managers
{
    /// <summary>
    /// A wait for coroutines: MoveNext keeps answering true while the game server client still
    /// has requests to send or answer.
    /// </summary>
    public class WaitUntilNoBlockingCallRequest : IEnumerator
    {
        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return StormAPI.IsInstantiated() && StormAPI.Instance.IsSendingRequests;
        }

        public void Reset()
        {
        }
    }
}
