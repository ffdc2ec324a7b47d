/*
 * Holds a client channel sink stack and passes each channel message's headers and body to its
 * asynchronous response processing.
 */
using System.Runtime.Remoting.Channels;

namespace melretix.Remoting.Channels.BidirectionalTCP
{
	internal class AsyncResponseHandler
	{
		private IClientChannelSinkStack _sinkStack;

		internal AsyncResponseHandler(IClientChannelSinkStack sinkStack)
		{
			_sinkStack = sinkStack;
		}

		internal void HandleAsyncResponseMsg(ChannelMessage msg)
		{
			_sinkStack.AsyncProcessResponse(msg.Headers, msg.Body);
		}
	}
}
