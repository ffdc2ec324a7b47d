/*
 * Declares the contract that every provider interface in this namespace and IBroker extend: start
 * and synchronous or asynchronous shutdown, saving and loading private and global properties to
 * streams, identity, connection state with last error and delay, error, message, state, property
 * and server time stamp events, the current Instrument, and a real-time flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
	public interface IDataProvider
	{
		object Lock { get; }
		object StaticLock { get; }

		void Disconnect();
		bool Start();
		bool Shutdown();
		bool Shutdown( bool resetConnectionState );
		void BeginShutdown();
		void BeginShutdown( bool resetConnectionState );
		void BeginShutdownAndDisconnect( bool disconnect );
		
		bool SavePrivateProperties( Stream stream );
		bool LoadPrivateProperties( Stream stream  );

		bool SaveGlobalProperties( Stream stream  );
		bool LoadGlobalProperties( Stream stream  );

		Guid Guid{ get; }
		string Name{ get; }
	
		ConnectionState ConnectionState{ get; }
		string LastError{ get; }
		bool Delayed{ get; }
		TimeSpan MinimumDelay{ get; }

		DataProviderGlobalProperties GlobalProperties{ get; }
		DataProviderPrivateProperties PrivateProperties{ get; }

		bool IsShutdown { get; }

		event ConnectionErrorEventHandler ConnectionError;
		event ErrorEventHandler Error;
		event MessageEventHandler Message;
		event ConnectionStateEventHandler ConnectionStateChanged;
		event EventHandler PropertyChanged;
		/// <summary>
		/// The event type is NewServerTimeStampHandler, not the identically shaped
		/// NewServerTimeStampEventHandler; the two are distinct delegate types and do not convert
		/// to each other.
		/// </summary>
		event NewServerTimeStampHandler NewServerTimeStamp;

		void SetInstrument( Instrument instrument, string  dataProviderSpecificSymbolName );

		string InstrumentComments { get; }
		bool PropertiesAreComplete { get; }
		Instrument CurrentInstrument { get; }

		Form AppMainForm { get; set; }

		bool RealTime { get; }
		void SetRealTime( bool realTime );

		void SetConnectionRejected();

		bool HoldThread { get; }
		ManualResetEvent ShutdownEvent { get; }

		string Tag { get; set; }

		string WebLookupLink { get; }
		string WebSymbolGuideLink { get; }
		string WebSupportedExchangesLink { get; }
	}
}
