/*
 * Keeps one process-wide connection to a locally running quote client, held entirely in static
 * state guarded by a single lock. Connect reads the client's install location from the registry,
 * starts a background socket thread and blocks until that thread signals either a server-connected
 * status line or an error. The thread launches the client when its manager window is not found,
 * registers over the admin port, opens the quote port and reacts to status lines by toggling the
 * online flag and raising DisconnectedFromServer. On application exit, disconnect sets the
 * shutdown flag, closes the socket, joins the thread and sends a remove command over the admin
 * port.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using melretix.Application;
using talmeZa.Data.Providers;

namespace DataProviders.IQFeedAPI
{
    internal class IQFeed
    {
        /// <summary>
        /// Guards every flag and socket field below; the Is* property getters take it as well, so
        /// each read is a consistent snapshot.
        /// </summary>
        static private object _iq_feed_lock = new object();
        static private Thread _iqfeed_control_thread = null;
        /// <summary>
        /// Auto-reset: the socket thread sets it on a SERVER CONNECTED line while not yet
        /// connected, and one WaitAny consumes it.
        /// </summary>
        static private AutoResetEvent _iqfeed_connection_esablished = new AutoResetEvent(false);
        /// <summary>
        /// Set by the socket thread after any exception in its loop, which makes
        /// StartMessageSocketThread return false.
        /// </summary>
        static private AutoResetEvent _iqfeed_connection_error = new AutoResetEvent(false);
        /// <summary>
        /// Every Connect call is bracketed by StartNewRequest and EndRequest on this object.
        /// </summary>
        static private ExclusiveRequestLock _connection_request_lock = new ExclusiveRequestLock();
        /// <summary>
        /// Backing delegate for DisconnectedFromServer; it is swapped atomically by the event
        /// accessors rather than under the lock.
        /// </summary>
        static private EventHandler _DisconnectedFromServer;
        /// <summary>
        /// Filled from the registry in ConnectToIQFeed and never reset to null here; IsInstalled
        /// reports whether it is non-null.
        /// </summary>
        static private string IQFeedClientPath = null;
        /// <summary>
        /// Set when the admin port replies with the completion line; cleared by the socket thread
        /// on any error, so its next pass runs start_iqfeed again.
        /// </summary>
        static private bool _IsClientAppRegistered = false;
        /// <summary>
        /// True only after ConnectToIQFeed's wait succeeds; cleared on thread errors and on
        /// disconnect. Connect skips reconnecting while it is true.
        /// </summary>
        static private bool _IsConnected = false;
        /// <summary>
        /// Follows the server status lines: SERVER CONNECTED sets it, while SERVER DISCONNECTED or
        /// a thread error clears it.
        /// </summary>
        static private bool _IsOnline = false;
        /// <summary>
        /// Current quote-port socket; the thread replaces it on every pass of its outer loop.
        /// </summary>
        static private IQFeedSocket _iqfeed_message_socket = null;
        /// <summary>
        /// Stays non-null until DisconnectFromIQFeed joins the thread, so later connects wait on
        /// the same thread instead of starting a second one.
        /// </summary>
        static private Thread _iqfeed_message_socket_thread = null;
        static private IQFeedSocket _iqfeed_admin_socket = null;

        /// <summary>
        /// Once set it is never cleared here; it ends the thread's loops and the registration loop.
        /// </summary>
        static private bool _IsShuttingDown = false;
        /// <summary>
        /// Last Connect failure message; a SERVER CONNECTED line clears it.
        /// </summary>
        static private string _ConnectionError = null;

        /// <summary>
        /// With a zero class argument, FindWindow matches a top-level window by its title alone and
        /// returns zero if none is found.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        static private extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);

        /// <summary>
        /// The static constructor runs on first use of the class, so the exit hook is in place
        /// before any connection exists.
        /// </summary>
        static IQFeed()
        {
            Application.ApplicationExit +=new EventHandler(Application_ApplicationExit);
        }

        /// <summary>
        /// Process.Start returns without waiting for the client to be ready; if the admin
        /// connection then fails, the exception reaches the socket thread's catch, which retries
        /// one second later.
        /// </summary>
        static private void start_iqfeed()
        {
            if (!IQFeedAlreadyRunning())
            {
                // Passes the product name and the application's public version, the same pair used
                // by the register and remove admin commands.
                string arguments = string.Format(
                    "-product {0} -version {1}",
                    "NEEDFORTRADE",
                    ApplicationConfiguration.PublicApplicationVersion.ToString()
                    );

                Process.Start(
                    "IQConnect.exe",
                    arguments
                    );
            }

            SendIQFeedAdminCommand(true);
        }

        static private bool IQFeedAlreadyRunning()
        {
            // Any window with this exact caption counts as a running client, whatever process owns
            // it.
            return FindWindowByCaption(IntPtr.Zero, "IQ Connection Manager") != IntPtr.Zero;
        }

        /// <summary>
        /// Runs on the application exit event, so exit waits until the socket thread has been
        /// joined.
        /// </summary>
        static private void Application_ApplicationExit(object sender, EventArgs e)
        {
            DisconnectFromIQFeed();
        }

        /// <summary>
        /// Returns true when the thread reports the server connected and false on error; the wait
        /// has no timeout.
        /// </summary>
        static private bool StartMessageSocketThread()
        {
            Thread iqfeed_message_socket_thread;

            lock (_iq_feed_lock)
            {
                // Both events are reset before waiting so a signal left from an earlier attempt
                // cannot decide this one. A thread that has already reconnected on its own (after
                // a client restart) signalled with no one waiting, so it is not waited for again.
                iqfeed_message_socket_thread = _iqfeed_message_socket_thread;

                // If the thread is already running and the feed is online, there is nothing to
                // wait for.
                if (iqfeed_message_socket_thread != null && _IsOnline)
                    return true;

                _iqfeed_connection_esablished.Reset();
                _iqfeed_connection_error.Reset();
            }

            // Uses the reference taken under the first lock; a thread that exists but is offline
            // is still looping and will signal again.
            if (iqfeed_message_socket_thread == null)
            {
                lock (_iq_feed_lock)
                {
                    _iqfeed_message_socket_thread =
                        new Thread(iqfeed_message_socket_thread_main);
                    _iqfeed_message_socket_thread.IsBackground = true;
                    // The thread runs with a fixed en-US culture whatever the user's settings are.
                    _iqfeed_message_socket_thread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-us");
                    _iqfeed_message_socket_thread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-us");
                    _iqfeed_message_socket_thread.Start();
                }
            }

            // WaitAny returns the lowest index among the set handles, so if both events are set,
            // index 0 (established) wins and the result is true.
            int status = WaitHandle.WaitAny(
                new WaitHandle[] {
            IQFeed._iqfeed_connection_esablished,
            IQFeed._iqfeed_connection_error
        });

            return (status == 0);
        }

        /// <summary>
        /// Only the presence of the registry key chain marks the client as installed; if the EXEDIR
        /// value is missing, the path stays null, IsInstalled stays false, and the connection
        /// attempt still goes ahead.
        /// </summary>
        static private void ConnectToIQFeed()
        {
            try
            {
                bool iq_feed_installed = false;

                lock (_iq_feed_lock)
                {
                    RegistryKey _subkey;
                    RegistryKey _key = Registry.LocalMachine.OpenSubKey("SOFTWARE");

                    if (_key != null)
                    {
                        _subkey = _key.OpenSubKey("DTN");

                        if (_subkey != null)
                        {
                            _subkey = _subkey.OpenSubKey("IQFeed");

                            if (_subkey != null)
                            {
                                IQFeed.IQFeedClientPath = (string)_subkey.GetValue("EXEDIR");
                                iq_feed_installed = true;
                            }
                        }
                    }
                }

                // A missing key throws the not-installed message and a failed wait throws the
                // can't-connect message; Connect stores either text in _ConnectionError.
                if (iq_feed_installed == true)
                {
                    if (StartMessageSocketThread() == false)
                    {
                        throw new Exception("Can't connect to DTN.IQ Client");
                    }
                }
                else
                {
                    throw new Exception("No DTN.IQ IQFeed Client is installed");
                }

                // The connected flag is set only after the wait has reported success.
                lock (_iq_feed_lock)
                {
                    IQFeed._IsConnected = true;
                }
            }
            catch (Exception e)
            {
                // On any failure the connected flag is left false and the exception goes back to
                // Connect.
                lock (_iq_feed_lock)
                {
                    IQFeed._IsConnected = false;
                }
                throw e;
            }
        }

        /// <summary>
        /// Does nothing unless the client app is registered; it swallows all exceptions because it
        /// runs during application exit.
        /// </summary>
        static private void DisconnectFromIQFeed()
        {
            try
            {
                if (IQFeed.IsClientAppRegistered)
                {
                    IQFeedSocket iqfeed_message_socket = null;

                    lock (_iq_feed_lock)
                    {
                        iqfeed_message_socket = IQFeed._iqfeed_message_socket;
                    }

                    if (iqfeed_message_socket != null)
                    {
                        lock (_iq_feed_lock)
                        {
                            // The flag is set before the socket is closed, so when the thread's
                            // loops next check it they exit instead of reconnecting.
                            IQFeed._IsShuttingDown = true;
                        }
                        try
                        {
                            lock (_iq_feed_lock)
                            {
                                if (iqfeed_message_socket.Connected == true)
                                    iqfeed_message_socket.Close();
                            }
                        }
                        catch
                        {
                        }
                        // Waits for the thread to leave its outer loop, which can include its
                        // one-second error sleep.
                        IQFeed._iqfeed_message_socket_thread.Join();
                        lock (IQFeed._iq_feed_lock)
                        {
                            IQFeed._iqfeed_message_socket_thread = null;
                            IQFeed._iqfeed_message_socket = null;
                        }
                    }

                    // SendIQFeedAdminCommand takes the same lock again on this thread; C# lock is
                    // reentrant, so this does not deadlock.
                    lock (_iq_feed_lock)
                    {
                        try
                        {
                            SendIQFeedAdminCommand(false);
                        }
                        catch
                        {
                        }
                        IQFeed._IsConnected = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns false if the provider is shut down or the connection fails. If the feed is
        /// already connected, it returns true without checking IsOnline.
        /// </summary>
        static public bool Connect(DataProviders.IQFeed.IQFeedDataProvider dataProvider)
        {
            try
            {
                // The finally block pairs EndRequest with this call, including on the early
                // returns.
                _connection_request_lock.StartNewRequest(dataProvider);

                if (dataProvider.IsShutdown == true)
                    return false;

                if (IQFeed.IsConnected == false)
                {
                    try
                    {
                        ConnectToIQFeed();
                    }
                    catch (Exception e)
                    {
                        lock (_iq_feed_lock)
                        {
                            _ConnectionError = e.Message;
                        }
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                _connection_request_lock.EndRequest();
            }
        }

        /// <summary>
        /// Lock-free add and remove: each builds a new delegate from the value it read and stores
        /// it only if the field still holds that value, retrying otherwise. For example, if two
        /// adds race, one CompareExchange returns the other's delegate and that add recombines from
        /// it, so neither handler is lost.
        /// </summary>
        static public event EventHandler DisconnectedFromServer
        {
            add
            {
                EventHandler original_handler;
                EventHandler current = _DisconnectedFromServer;
                do
                {
                    original_handler = current;
                    EventHandler combined = (EventHandler)EventHandler.Combine(original_handler, value);
                    current = Interlocked.CompareExchange(
                        ref _DisconnectedFromServer,
                        combined,
                        original_handler
                        );
                }
                while (current != original_handler);
            }
            // Same compare-and-swap loop using Remove; removing a handler that is not subscribed
            // leaves the delegate unchanged.
            remove
            {
                EventHandler original_handler;
                EventHandler current = _DisconnectedFromServer;
                do
                {
                    original_handler = current;
                    EventHandler combined = (EventHandler)EventHandler.Remove(original_handler, value);
                    current = Interlocked.CompareExchange(
                        ref _DisconnectedFromServer,
                        combined,
                        original_handler
                        );
                }
                while (current != original_handler);
            }
        }

        /// <summary>
        /// Socket thread: registers with the client when needed, opens the quote port and handles
        /// status lines until shutdown. Any exception clears the registered, online and connected
        /// flags, closes the socket and signals the error event. The outer loop then starts again
        /// from registration a second later unless shutting down.
        /// </summary>
        static private void iqfeed_message_socket_thread_main()
        {
            while (IQFeed.IsShuttingDown == false)
            {
                try
                {
                    // Registration runs on the first pass and after any error, because errors
                    // clear this flag.
                    if (IQFeed.IsClientAppRegistered == false)
                    {
                        IQFeed.start_iqfeed();
                    }

                    // start_iqfeed can return because shutdown began, since its registration loop
                    // also stops on shutdown.
                    if (IsShuttingDown == true)
                        break;

                    IQFeedSocket iqfeed_message_socket = null;

                    lock (_iq_feed_lock)
                    {
                        if (IQFeed._iqfeed_message_socket != null && IQFeed._iqfeed_message_socket.Connected == true)
                            IQFeed._iqfeed_message_socket.Close();

                        // Registry.GetValue returns the default only when the value is missing; if
                        // the key itself is missing it returns null, int.Parse throws, and the
                        // thread falls into its catch and retries.
                        object value_five_min = Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\DTN\\IQFeed\\Startup", "Level1Port", "5009");

                        // The socket is stored in both the field and the local, so the read loop
                        // can use the local without taking the lock.
                        IQFeed._iqfeed_message_socket = iqfeed_message_socket = new IQFeedSocket("localhost", int.Parse((string)value_five_min));
                    }

                    iqfeed_message_socket.Connect();

                    string message;

                    while (IQFeed.IsShuttingDown == false)
                    {
                        message = iqfeed_message_socket.Read();
                        if (message != string.Empty)
                        {
                            // Key lines other than KEYOK are written back verbatim with CRLF
                            // appended.
                            if (message.StartsWith("S,KEY") == true)
                            {
                                if (message.StartsWith("S,KEYOK") == false)
                                {
                                    IQFeed._iqfeed_message_socket.Write(message + "\r\n");
                                }
                            }
                            else if (message.StartsWith("S,SERVER CONNECTED") == true)
                            {
                                lock (_iq_feed_lock)
                                {
                                    IQFeed._ConnectionError = null;
                                    IQFeed._IsOnline = true;
                                }

                                // Only signals while not yet connected, and after marking the feed
                                // online, so a Connect that found it offline and reset the events
                                // still gets the signal. Later SERVER CONNECTED lines just mark the
                                // feed online.
                                if (IQFeed.IsConnected == false)
                                    IQFeed._iqfeed_connection_esablished.Set();
                            }
                            else if (message.StartsWith("S,SERVER DISCONNECTED") == true)
                            {
                                // Handlers run on the socket thread before the online flag is
                                // cleared, so a handler reading IsOnline still sees true.
                                if (IQFeed._DisconnectedFromServer != null)
                                    IQFeed._DisconnectedFromServer(null, new EventArgs());
                                lock (_iq_feed_lock)
                                {
                                    IQFeed._IsOnline = false;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    lock (_iq_feed_lock)
                    {
                        // Clearing the registered flag makes the next pass start again from
                        // launching and registering the client.
                        IQFeed._IsClientAppRegistered = false;
                        IQFeed._IsOnline = false;
                        IQFeed._IsConnected = false;
                        if (IQFeed._iqfeed_message_socket != null && IQFeed._iqfeed_message_socket.Connected == true)
                        {
                            try
                            {
                                IQFeed._iqfeed_message_socket.Close();
                            }
                            catch
                            {
                            }
                            IQFeed._iqfeed_message_socket = null;
                        }
                    }
                    // Wakes a waiting StartMessageSocketThread with false; if nothing is waiting,
                    // the event stays set until StartMessageSocketThread resets it.
                    IQFeed._iqfeed_connection_error.Set();
                    // Waits one second before the outer loop tries again.
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Opens a fresh admin socket on each call. With true, it resends the register command
        /// every pass until the completion line is seen, and keeps polling every 10 ms until a line
        /// containing ",Connected," arrives. With false, it sends the remove command once. Either
        /// way it closes the socket at the end.
        /// </summary>
        static private void SendIQFeedAdminCommand(bool registerClientApp)
        {
            IQFeedSocket iqfeed_admin_socket = null;

            lock (_iq_feed_lock)
            {
                if (iqfeed_admin_socket != null && IQFeed._iqfeed_admin_socket.Connected == true)
                    IQFeed._iqfeed_admin_socket.Close();

                object value_five_min = Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\DTN\\IQFeed\\Startup", "AdminPort", "9300");

                IQFeed._iqfeed_admin_socket = iqfeed_admin_socket = new IQFeedSocket("localhost", int.Parse((string)value_five_min));
            }

            iqfeed_admin_socket.Connect();

            if (registerClientApp)
            {
                bool connected = false;
                // Shutdown ends the loop early, even if registration has not completed.
                while ((IQFeed.IsClientAppRegistered == false || connected == false) && IQFeed.IsShuttingDown == false)
                {
                    if (IQFeed._IsClientAppRegistered == false)
                    {
                        iqfeed_admin_socket.Write(
                            string.Format(
                            "S,REGISTER CLIENT APP,{0},{1}",
                            "NEEDFORTRADE",
                            ApplicationConfiguration.PublicApplicationVersion.ToString()
                            ) + "\r\n");
                    }

                    Thread.Sleep(10);

                    string message = iqfeed_admin_socket.Read();

                    // Exact match, including the trailing comma.
                    if (message == "S,REGISTER CLIENT APP COMPLETED,")
                        IQFeed._IsClientAppRegistered = true;

                    if (message.Contains(",Connected,") == true)
                        connected = true;
                };
            }
            else
            {
                iqfeed_admin_socket.Write(
                    string.Format(
                    "S,REMOVE CLIENT APP,{0},{1}",
                    "NEEDFORTRADE",
                    ApplicationConfiguration.PublicApplicationVersion.ToString()
                    ) + "\r\n");
            }

            iqfeed_admin_socket.Close();
        }

        /// <summary>
        /// False until ConnectToIQFeed has read a non-null install path.
        /// </summary>
        static public bool IsInstalled
        {
            get
            {
                bool isInstalled;

                lock (_iq_feed_lock)
                {
                    isInstalled = IQFeed.IQFeedClientPath != null;
                }

                return isInstalled;
            }
        }

        static public bool IsClientAppRegistered
        {
            get
            {
                bool isClientAppRegistered;

                lock (_iq_feed_lock)
                {
                    isClientAppRegistered = IQFeed._IsClientAppRegistered;
                }

                return isClientAppRegistered;
            }
        }

        static public bool IsConnected
        {
            get
            {
                bool isConnected;

                lock (_iq_feed_lock)
                {
                    isConnected = IQFeed._IsConnected;
                }

                return isConnected;
            }
        }

        static public bool IsOnline
        {
            get
            {
                bool isOnLine;

                lock (_iq_feed_lock)
                {
                    isOnLine = IQFeed._IsOnline;
                }

                return isOnLine;
            }
        }

        /// <summary>
        /// Checked by the socket thread's loops and by the registration loop so they stop during
        /// shutdown.
        /// </summary>
        static private bool IsShuttingDown
        {
            get
            {
                bool isShuttingDown;

                lock (_iq_feed_lock)
                {
                    isShuttingDown = IQFeed._IsShuttingDown;
                }

                return isShuttingDown;
            }
        }

        static private string ConnectionError
        {
            get
            {
                string connectionError;

                lock (_iq_feed_lock)
                {
                    connectionError = IQFeed._ConnectionError;
                }

                return connectionError;
            }
        }
    }

    /// <summary>
    /// Exception carrying only a message, with no extra state.
    /// </summary>
    internal class SocketClosedException : Exception
    {
        internal SocketClosedException(string msg)
            : base(msg)
        {
        }
    }
}
