/*
 * Helpers that treat every IHttpRequest alike, whether its response lives in ByteStream or in
 * Bytes.
 */
using System.IO;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

public static class IHttpRequestExtensions
{
	public static bool HasData(this IHttpRequest httpRequest)
	{
		MemoryStream byteStream = httpRequest.ByteStream;
		byte[] bytes = httpRequest.Bytes;

		if (bytes == null && byteStream == null) {
			return false;
		}

		// A source that is present but empty means no data. For example, the HttpWebRequest-based
		// requests return null Bytes and a filled ByteStream, which counts as data.
		if (bytes != null && bytes.Length == 0) {
			return false;
		}

		if (byteStream != null && byteStream.Length == 0) {
			return false;
		}

		return true;
	}

	public static void Deserialize(this ProtobufMessage message, IHttpRequest httpRequest)
	{
		// ByteStream is used when present; otherwise Bytes is used, as with HttpUnityRequest,
		// whose ByteStream is always null.
		if (httpRequest.ByteStream != null) {
			message.Deserialize(httpRequest.ByteStream);
		} else {
			message.Deserialize(httpRequest.Bytes);
		}
	}
}
