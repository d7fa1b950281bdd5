using Belsavel.UI;

namespace Belsavel.DisplayNotice {

    /// <summary>
    /// Interface to be implemented when creating the attached notice view.
    /// </summary>
    public interface INoticeViewController {

        /// <summary>
        /// Presents the specified view with the given type.
        /// </summary>
        /// <param name="type">Type.</param>
        void Present(ViewPresentation type);

        /// <summary>
        /// Sets the message before or after presenting the view.
        /// </summary>
        void SetNoticeMessage(INoticeMessage inputMessage);
    }
}
