using System;
using System.Net.Sockets;

namespace melretix.Net.TimeSynchronization
{
    /// <summary>
    /// SNTP client (RFC 4330): asks one server for its time over UDP port 123 and works out how far
    /// the local clock is off.
    /// </summary>
    public class NTPClient
    {
        private const int NTPPort = 123;
        private const int ReceiveTimeoutMilliseconds = 3000;
        private static readonly DateTime NTPEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private string _server;
        private int _local_clock_offset;

        public NTPClient(string server)
        {
            _server = server;
        }

        /// <summary>
        /// Sends one request and reads the reply. Returns false when the reply is not a server
        /// reply; a server that does not answer throws SocketException after the receive timeout.
        /// updateSystemTime must be false: this client never sets the system clock.
        /// </summary>
        public bool Connect(bool updateSystemTime)
        {
            if (updateSystemTime)
                throw new NotSupportedException("NTPClient does not set the system clock");

            using (UdpClient udp = new UdpClient())
            {
                udp.Client.ReceiveTimeout = ReceiveTimeoutMilliseconds;
                udp.Connect(_server, NTPPort);

                byte[] request = new byte[48];
                request[0] = 0x23; // leap indicator 0, version 4, mode 3 (client)
                DateTime originate = DateTime.UtcNow;
                WriteTimestamp(request, 40, originate);
                udp.Send(request, request.Length);

                System.Net.IPEndPoint from = null;
                byte[] reply = udp.Receive(ref from);
                DateTime destination = DateTime.UtcNow;

                if (reply.Length < 48 || (reply[0] & 0x07) != 4)
                    return false;

                long receive = ReadTimestamp(reply, 32).Ticks;
                long transmit = ReadTimestamp(reply, 40).Ticks;
                _local_clock_offset = (int)(((receive - originate.Ticks) + (transmit - destination.Ticks)) / 2);
                return true;
            }
        }

        /// <summary>
        /// Server clock minus local clock, in ticks of 100 ns, from the last successful Connect.
        /// </summary>
        public int LocalClockOffset
        {
            get { return _local_clock_offset; }
        }

        private static DateTime ReadTimestamp(byte[] packet, int offset)
        {
            ulong seconds = ((ulong)packet[offset] << 24) | ((ulong)packet[offset + 1] << 16) | ((ulong)packet[offset + 2] << 8) | packet[offset + 3];
            ulong fraction = ((ulong)packet[offset + 4] << 24) | ((ulong)packet[offset + 5] << 16) | ((ulong)packet[offset + 6] << 8) | packet[offset + 7];
            return NTPEpoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + ((fraction * TimeSpan.TicksPerSecond) >> 32)));
        }

        private static void WriteTimestamp(byte[] packet, int offset, DateTime time)
        {
            ulong ticks = (ulong)(time.Ticks - NTPEpoch.Ticks);
            ulong seconds = ticks / TimeSpan.TicksPerSecond;
            ulong fraction = ((ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
            for (int i = 0; i < 4; i++)
            {
                packet[offset + i] = (byte)(seconds >> (24 - 8 * i));
                packet[offset + 4 + i] = (byte)(fraction >> (24 - 8 * i));
            }
        }
    }
}
