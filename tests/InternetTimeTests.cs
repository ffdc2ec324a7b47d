/*
 * Runs a one-shot NTP responder on loopback port 123 whose clock is 5 s ahead, and points
 * InternetTime.Servers at it. It checks the offset InternetTime computes, then what later
 * Synchronize calls report once the responder has stopped answering. Servers is static shared
 * state, so it is restored in finally.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using melretix.Net.TimeSynchronization;
using Xunit;

namespace Tests
{
    public class InternetTimeTests
    {
        static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Writes an NTP timestamp: 32-bit seconds since 1900 and a 32-bit binary fraction of a
        /// second, both big-endian. Half a second is 5,000,000 ticks, and (5,000,000 &lt;&lt; 32) /
        /// 10,000,000 = 0x80000000, giving the bytes 80 00 00 00.
        /// </summary>
        static void PutTimestamp(byte[] packet, int offset, DateTime time)
        {
            long ticks = time.Ticks - Epoch.Ticks;
            ulong seconds = (ulong)(ticks / TimeSpan.TicksPerSecond);
            // The shift comes before the division to keep precision. The remainder is below 10^7,
            // which is less than 2^24, so the shifted value fits in 64 bits.
            ulong fraction = ((ulong)(ticks % TimeSpan.TicksPerSecond) << 32) / TimeSpan.TicksPerSecond;
            for (int i = 0; i < 4; i++)
            {
                packet[offset + i] = (byte)(seconds >> (24 - 8 * i));
                packet[offset + 4 + i] = (byte)(fraction >> (24 - 8 * i));
            }
        }

        // An NTP server on 127.0.0.1 whose clock runs 5 s ahead; it answers the first request only.
        [Fact]
        public void SynchronizeTakesTheOffsetOfTheServerAndAServerThatDoesNotAnswerKeepsOrDropsIt()
        {
            string[] servers = InternetTime.Servers;
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)))
            {
                Thread answerer = new Thread(() =>
                {
                    IPEndPoint client = null;
                    byte[] request = server.Receive(ref client);
                    byte[] reply = new byte[48];
                    reply[0] = 0x24; // version 4, mode 4 (server)
                    reply[1] = 1;
                    // Copies the request's transmit timestamp (offset 40) into the reply's
                    // originate field (offset 24), the field an NTP client uses to match a reply
                    // to its request.
                    Array.Copy(request, 40, reply, 24, 8);
                    // Receive (offset 32) and transmit (offset 40) are both set 5 s ahead, so the
                    // computed offset comes out close to +5 s.
                    PutTimestamp(reply, 32, DateTime.UtcNow.AddSeconds(5));
                    PutTimestamp(reply, 40, DateTime.UtcNow.AddSeconds(5));
                    server.Send(reply, reply.Length, client);
                });
                // A background thread, so a blocked Receive cannot keep the process alive if no
                // request ever arrives.
                answerer.IsBackground = true;
                answerer.Start();
                try
                {
                    InternetTime.Servers = new string[] { "127.0.0.1" };

                    InternetTime.Synchronize(true);
                    Assert.True(InternetTime.Synchronized);
                    // The offset is in ticks: 5 s is 50,000,000, and the range allows ±0.1 s.
                    Assert.InRange(InternetTime.LocalClockOffset, 49000000, 51000000);
                    Assert.InRange((InternetTime.UtcNow - DateTime.UtcNow).TotalSeconds, 4.9, 5.1);

                    // The responder answered once and has ended, so this call gets no reply. With
                    // false, the earlier offset is still expected to be reported.
                    InternetTime.Synchronize(false);
                    Assert.True(InternetTime.Synchronized);
                    Assert.InRange(InternetTime.LocalClockOffset, 49000000, 51000000);

                    // With true, an unanswered synchronization is expected to leave the clock
                    // unsynchronized.
                    InternetTime.Synchronize(true);
                    Assert.False(InternetTime.Synchronized);
                }
                finally
                {
                    InternetTime.Servers = servers;
                }
            }
        }
    }
}
