/*
 * Carries requests and responses in both directions over one socket. A reader loop routes each
 * response to its waiting sender by correlation ID, and hands each request to the handler on a
 * worker thread, which writes the reply back on the same stream. Sending registers a wait handle
 * in a shared synchronized table before writing. Writes are serialized by locking the stream.
 * SendRequest completes only while ThreadProc is running.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

namespace melretix.Net.BiDirectionalConnection
{
	/// <summary>
	/// Completion signal for one outgoing request: IsCompleted checks the event with a zero
	/// timeout, so it becomes true only after Set.
	/// </summary>
	internal class HttpAsyncResult : IAsyncResult
	{
		private bool _completedSynchronously;

		public HttpAsyncResult()
			: this(false)
		{
		}

		private ManualResetEvent _event = new ManualResetEvent(false);
		public HttpAsyncResult(bool completed)
		{
		}

		#region IAsyncResult Members
		public object AsyncState
		{
			get { return null; }
		}
		public void Set()
		{
			_event.Set();
		}
		public WaitHandle AsyncWaitHandle
		{
			get { return _event; }
		}

		public bool CompletedSynchronously
		{
			get { return _completedSynchronously; }
		}

		public bool IsCompleted
		{
			get { return _event.WaitOne(0, false); }
		}
		#endregion
	}
	public class Connection:IDisposable
	{
		private Socket _socket;
		private NetworkStream _stream;
		public ProcessRequestDelegate DelegateRequest;

		/// <summary>
		/// Holds two kinds of entries: a correlation ID maps to its pending result until the
		/// response arrives, then that result maps to the response until EndSendMessage takes it.
		/// </summary>
		private Hashtable _table = Hashtable.Synchronized(new Hashtable());
		private Queue _queue = Queue.Synchronized(new Queue());
		bool Continue = true;

		public Connection(Socket socket, ProcessRequestDelegate delegateRequest)
		{
			_socket = socket;
			// Passing false means the stream does not own the socket, which is why Dispose closes
			// the socket itself.
			_stream = new NetworkStream(_socket, false);
			this.DelegateRequest = delegateRequest;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Continue = false;
			_socket.Close();
		}

		#endregion
		public HttpMessage SendRequest(HttpMessage request)
		{
			return this.EndSendMessage(this.BeginSendMessage(request));
		}

		public IAsyncResult BeginSendMessage(HttpMessage request)
		{
			request.CorrelationID = Guid.NewGuid().ToString();

			IAsyncResult async = new HttpAsyncResult();
			// Registered before sending, so a response that arrives quickly still finds its entry.
			_table[request.CorrelationID] = async;
			lock (_stream)
				request.Send(_stream);
			return async;
		}

		public HttpMessage EndSendMessage(IAsyncResult async)
		{
			if ( async.IsCompleted == false )
				async.AsyncWaitHandle.WaitOne();

			// The key is the result object itself, as ProcessResponse stored it.
			HttpMessage response = (HttpMessage)_table[async];
			_table.Remove(async);
			return response;
		}

		private void ProcessResponse(HttpMessage response)
		{
			HttpAsyncResult async = (HttpAsyncResult)_table[response.CorrelationID];
			_table.Remove(response.CorrelationID);
			_table[async] = response;
			async.Set();
		}

		private void ProcessRequest(HttpMessage request)
		{
			_queue.Enqueue(request);
			// Each request starts a thread that drains the queue until it is empty, so one thread
			// may also answer requests that others queued.
			new Thread(new ThreadStart(ProcessRequestThreadProc)).Start();
		}

		private void ProcessRequestThreadProc()
		{
			try
			{
				while (_queue.Count > 0)
				{
					HttpMessage request = (HttpMessage)_queue.Dequeue();
					HttpMessage response = null;
					try { response = DelegateRequest(request); } catch (Exception x) { Console.Error.WriteLine(x.Message); }
					// A request that failed or got no answer is answered with an error, so its sender
					// does not wait forever.
					if (response == null)
						response = new HttpMessageException("500", "Internal Server Error").Error;
					response.CorrelationID = request.CorrelationID;
					lock (_stream)
						response.Send(_stream);
				}
			}catch(Exception x){Console.Error.WriteLine(x.Message);}
		}

		public void ThreadProc()
		{
			while (Continue)
			{
				try
				{
					HttpMessage request = new HttpMessage();
					request.Receive(_stream);

					if (request.IsResponse)
					{
						ProcessResponse(request);
					}
					else
					{
						ProcessRequest(request);
					}
				}
				catch (HttpMessageException mess)
				{
					Console.Error.WriteLine(mess.Message);
					// Malformed input gets the exception's error message as a reply, and the loop
					// keeps running; only an IOException stops it.
					lock (_stream)
						mess.Error.Send(_stream);
				}
				catch (System.IO.IOException x)
				{
					Continue = false;
					Console.Error.WriteLine(x.Message);
				}
			}
		}
	}
}
