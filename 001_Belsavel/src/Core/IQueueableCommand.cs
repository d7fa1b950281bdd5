using System;

namespace Belsavel.Core {
    /// <summary>
    /// Interface to visually perform asynchronous functionality
    /// </summary>
    public interface IQueueableCommand {
        
        // Method to start the process
        void Process(Action doNextProcessCallback);

    }

} // end namespace Belsavel.Core
