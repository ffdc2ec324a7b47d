using System.IO;
using System.Runtime.Remoting.Channels;

namespace melretix.Remoting.Channels.BidirectionalTCP
{
	/// <summary>
	/// A message carried by the channel: its transport headers and its body.
	/// </summary>
	internal class ChannelMessage
	{
		internal ITransportHeaders Headers;
		internal Stream Body;
	}
}
