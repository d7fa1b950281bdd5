using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API {
	/// <summary>
	/// Success and error both receive the request and the decoded response.
	/// </summary>
	public interface IAPIRequestObserver {
		// Called when API request came back with a success status code (code:0)
		void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response);

		// Called when API request came back with a error status code
		void OnAPIRequestError(IAPIRequest request, ResponseMessage response);
	} // IAPIRequestObserver

} // Belsavel.Core.API
