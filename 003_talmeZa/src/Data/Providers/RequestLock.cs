using System.Threading;
using System.Collections.Generic;

namespace talmeZa.Data.Providers
{
	/// <summary>
	/// Summary description for RequestLock.
	/// </summary>
	public abstract class RequestLock
	{
		/// <summary> Dictionary of requests in progress, which do not get processed more than once. </summary>
		protected Dictionary<string, Request> Requests = new Dictionary<string, Request>();

		/// <summary> In Milliseconds, how often requests that are waiting to grab a lock try acquire again. </summary>
		protected int PollingInterval = 1000;

		public RequestLock() {}

		/// <summary>
		/// Milliseconds between retries while waiting for a shared request lock; the default is
		/// 1000.
		/// </summary>
		public RequestLock( int pollingInterval )
		{
			this.PollingInterval = pollingInterval;
		}

		public Request StartNewRequest ( IDataProvider dataProvider, string requestUniqueIDString )
		{
			// for backwards compatibility
			return this.StartNewRequest(dataProvider, requestUniqueIDString, null);
			
		}
		public Request StartNewRequest ( IDataProvider dataProvider )
		{
			// for backwards compatibility
			return this.StartNewRequest(dataProvider, "");
		}
		public Request EndRequest ()
		{
			// for backwards compatibility
			return this.EndRequest("");
		}
	/// <summary>
	/// Implementations match requests by requestUniqueIDString; requestData is used only when the
	/// first caller creates the request.
	/// </summary>
	public abstract Request StartNewRequest ( IDataProvider dataProvider, string requestUniqueIDString, object requestData );
	public abstract Request EndRequest ( string requestUniqueIDString );

		
		/// <summary> Providers that need to have a request distributed to more than one
		///  source need to wait for the first provider to finish before making their
		///  request. </summary>
		public object Lock
		{
			// The Requests dictionary itself is the monitor object, so outside callers locking on
			// this share the same critical section as the request methods.
			get { return Requests; }
		}
	}
}
