namespace Galtevio.Utils
{
	/// <summary>
	/// Answer of a text request: on success the response text, otherwise the error text
	/// (an ErrorVO JSON).
	/// </summary>
	public delegate void HttpStringDelegate(bool isSuccess, string responseText, string errorText);

	/// <summary>
	/// Answer of a byte request: on success the response bytes, otherwise the error bytes.
	/// </summary>
	public delegate void HttpByteDelegate(bool isSuccess, byte[] responseData, byte[] errorData);
}
