using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace talmeZa.Data.Providers
{
	/// <summary>
	/// Summary description for RequestLock.
	/// </summary>
	public class ExclusiveRequestLock : RequestLock
	{
		/// <summary> defines the order in which a group of data providers that use a single share a lock between them </summary>
		private Queue<IDataProvider> _unlock_queue = new Queue<IDataProvider>();

		/// <summary>
		/// Data providers wanting the same request are served one at a time, in the order they
		/// called StartNewRequest.
		/// </summary>
		public ExclusiveRequestLock() {}

		public ExclusiveRequestLock( int pollingInterval ) : base(pollingInterval) {}

		/// <summary>
		/// Adds or increments a request and waits until the previous request unlocks it before returning it.
		/// </summary>
		/// <param name="dataProvider">The data provider.</param>
		/// <param name="requestUniqueIDString">unique ID string identifier for request</param>
		/// <returns></returns>
		override public Request StartNewRequest ( IDataProvider dataProvider, string requestUniqueIDString, object requestData )
		{
			Request request = null;
			
			// Enter a critical section...not exactly the most efficient way to acheive the effect

			lock( Requests )
			{
				// add dataProvider to queue of locks
				_unlock_queue.Enqueue( dataProvider );

				// if its the first data provider requesting data, just find or create a request object for it
				if ( !Requests.TryGetValue( requestUniqueIDString, out request ) )
				{
					// it's the first call for this request 
					request = new Request( requestUniqueIDString, requestData );
					// The first caller stores the shared Request with a lock count of 1.
					request.RequestLock++;
					Requests.Add( requestUniqueIDString, request );
				}
				else
				{
					// do this otherwise that will verify that the lock count is correct
					request.RequestLock++; // there is already a request, get a lock on it
					// Later callers increment the stored count and then work on a copy, so their
					// count shows how many callers were queued when they joined.
					request = (Request)request.Clone();
				}
			}
			
			// Only a count of 1 skips waiting, meaning no other caller held this request when this
			// one joined.
			if(request.RequestLock > 1 ) // if there are at least two providers who are requesting data
			{
				do
				{
					lock ( Requests )
					{
						// this will not find a request if the request is completely shut down
						Requests.TryGetValue( requestUniqueIDString, out request );

						// a provider may call when a parent is already finished, in that case just return null
						if ( request == null || ( request.RequestLock <= _unlock_queue.Count && _unlock_queue.Peek() == dataProvider ) ) 
						{
							// This provider's entry (the head, unless the request has ended) is taken
							// out, so the next provider in line can proceed.
							_unlock_queue = new Queue<IDataProvider>( _unlock_queue.Where( dp => dp != dataProvider ) );
							return request == null ? null : (Request)request.Clone();
						}
					}
				} while( !dataProvider.ShutdownEvent.WaitOne( this.PollingInterval, false ) );

				// this will occur when the request is stopped and a lock was never acheived
				lock ( Requests )
				{
					// After shutdown this provider never reached the head, so it is taken out of
					// the queue while the order of the rest is kept.
					Queue<IDataProvider> temp_queue = _unlock_queue;
					_unlock_queue = new Queue<IDataProvider>();
					while ( temp_queue.Count > 0 )
					{
						IDataProvider dp = temp_queue.Dequeue();
						if ( dp != dataProvider )
							_unlock_queue.Enqueue( dp );
					}
				}

				// this code is necessary for a request to be shut down cleanly
				// DataSeries that are stopped in midstream will not reset themselves down and try to restart
				return null;
			}
			
			// if we make it here, there was only one dataProvider used for this request.  no need to wait for a lock
			lock ( Requests )
				_unlock_queue = new Queue<IDataProvider>( _unlock_queue.Where( dp => dp != dataProvider ) );
			// Here request was found or created under the lock, so it is never null.
			if ( request == null ) 
				return null;
			else 
				return (Request)request.Clone();
		}

		/// <summary>
		/// Decrements the ParentProviders count.  Called when a ParentProvider has finished its job.
		/// </summary>
		override public Request EndRequest ( string requestUniqueIDString )
		{
			// use the unique request to compare against.  it had better still be there and locked because it 
			// has to existing before its parent tried to get a copy.  the lock gets decremented when you try to
			// start your request, so when you stop it it's already decremented.

			lock( Requests )
			{
				Request request = null;
				Requests.TryGetValue( requestUniqueIDString, out request );

				if ( request != null )
				{
					// The last holder removes the entry, so a later StartNewRequest with the same
					// ID starts a fresh request.
					if (request.RequestLock <= 1 )
					{  
						// Removes all resources associated with this request
						Requests.Remove( requestUniqueIDString );
						request.RequestLock--;
					}
					else
					{
						Requests[ requestUniqueIDString ].RequestLock--;
					}
				}

				// Returns a copy of the request with its count after the decrement, or null when
				// no request exists under this ID.
				return request == null ? null : (Request)request.Clone();
			}
		}
	}
}
