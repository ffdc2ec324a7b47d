namespace melretix.Net.BiDirectionalConnection
{
	/// <summary>
	/// Answers a request received on a Connection; the returned message is sent back as its reply.
	/// </summary>
	public delegate HttpMessage ProcessRequestDelegate(HttpMessage request);
}
