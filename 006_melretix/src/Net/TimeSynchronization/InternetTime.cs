/*
 * Keeps a process-wide tick offset between the local clock and a remote time server, and applies
 * it to local clock readings. Synchronize asks a server through NTPClient and, on success, stores
 * the offset and marks the state synchronized. UtcNow and Now add the stored offset to
 * DateTime.UtcNow and DateTime.Now. All shared fields are read and written under one lock object,
 * so readers see a matching offset and flag. Until a first successful call the offset is zero, so
 * both clock properties return plain local readings.
 */
using System;
using System.Security;

namespace melretix.Net.TimeSynchronization
{
    public class InternetTime
    {
        /// <summary>
        /// Candidate servers for the parameterless Synchronize, tried one per call in array order.
        /// </summary>
        public static string[] Servers = new string[]
        { 
            "time-a.nist.gov",
            "time-b.nist.gov",
            "time.windows.com",
            "time-a.timefreq.bldrdoc.gov",
            "time-b.timefreq.bldrdoc.gov",
            "time-c.timefreq.bldrdoc.gov",
            "utcnist.colorado.edu",
            "time.nist.gov",
            "time-nw.nist.gov",
            "nist1.datum.com",
            "nist1.dc.certifiedtime.com",
            "nist1.nyc.certifiedtime.com",
            "nist1.sjc.certifiedtime.com"
        };
        private static object _lock;
        private static bool _synchronized;
        private static int _local_clock_tick_offset;
        private static int _synchronization_interval;
        /// <summary>
        /// Index into Servers of the server the parameterless Synchronize asks next; it moves on
        /// only after a failure.
        /// </summary>
        private static int last_good_server;

        private InternetTime()
        {
        }

        static InternetTime()
        {
            _lock = new object();
            _synchronized = false;
            _local_clock_tick_offset = 0;
            _synchronization_interval = 0;
            last_good_server = 0;
        }

        public static void Synchronize(bool invalidateExistingSynchronizationInCaseOfError)
        {
            Synchronize(Servers[last_good_server], invalidateExistingSynchronizationInCaseOfError);

            // The index advances only when Synchronized is false afterwards. If invalidate is
            // false and an earlier success still stands, a failed call stays on the same server.
            // With the 13 listed servers, a failure at index 12 wraps back to 0.
            if (Synchronized == false)
            {
                last_good_server++;
                if (last_good_server >= Servers.Length)
                    last_good_server = 0;
            }
        }

        public static void Synchronize(string server, bool invalidateExistingSynchronizationInCaseOfError)
        {
            try
            {
                NTPClient nt_client = new NTPClient(server);                

                if (nt_client.Connect(false))
                {
                    // Offset and flag are set together under the lock, so a reader never sees the
                    // new flag with the old offset.
                    lock (_lock)
                    {
                        _local_clock_tick_offset = nt_client.LocalClockOffset;
                        _synchronized = true;
                    }
                }
                else
                {
                    // When not asked to invalidate, a failed attempt keeps the previous offset and
                    // the Synchronized state.
                    if (invalidateExistingSynchronizationInCaseOfError)
                    {
                        lock (_lock)
                        {
                            _synchronized = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from creating or connecting the client are written to the console and
                // then handled like a failed connection.
                System.Console.WriteLine("InternetTime: {0}", e.Message);

                if (invalidateExistingSynchronizationInCaseOfError)
                {
                    lock (_lock)
                    {
                        _synchronized = false;
                    }
                }
            }
        }

        public static DateTime UtcNow
        {
            get
            {
                DateTime r;
                lock (_lock)
                {
                    // The offset is applied as ticks of 100 nanoseconds, so an offset of
                    // 10,000,000 adds one second.
                    r = DateTime.UtcNow.AddTicks(_local_clock_tick_offset);
                }
                return r;
            }
        }

        public static DateTime Now
        {
            get
            {
                DateTime r;
                lock (_lock)
                {
                    r = DateTime.Now.AddTicks(_local_clock_tick_offset);
                }
                return r;
            }
        }

        public static bool Synchronized
        {
            get
            {
                bool r;
                lock (_lock)
                {
                    r = _synchronized;
                }
                return r;
            }
        }

        public static int LocalClockOffset
        {
            get
            {
                int r;
                lock (_lock)
                {
                    r = _local_clock_tick_offset;
                }
                return r;
            }
        }
    }
}
