namespace Belsavel.Core
{
    /// <summary>
    /// Interface to perform asynchronous functionality (e.g. HttpRequest)
    /// </summary>
    public interface IAsyncProcess {
        // Event to be called upon completion of a process
        event AsyncProcessor.OnCompleteAction OnComplete;
        
        // Method to start the process
        void Start();
    }
    
    /// <summary>
    /// Polled state of a request: error text, finished flag and progress.
    /// </summary>
    public interface IAsyncRequest {
    	
    	string Error { get; }
    	bool IsFinished { get; }
    	float Progress { get; }
    } // end IAsyncRequest
    
} // end namespace Belsavel.Core
