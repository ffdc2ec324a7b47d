/*
 * Event-argument classes for data provider notifications: connection errors with a reconnect flag,
 * general errors with a writable update flag, text messages, connection state changes and server
 * time stamps. Each class stores its constructor arguments and returns them through read-only
 * properties.
 */
using System;

namespace talmeZa.Data.Providers
{
	public class ConnectionErrorEventArgs : System.EventArgs
	{
		private string _error_description;
		/// <summary>
		/// Public and defaulting to true. The one-argument constructor leaves it true, and any code
		/// holding the args can change it.
		/// </summary>
		public bool _can_reconnect = true;
		
		public ConnectionErrorEventArgs(string errorDescription)
		{
			_error_description = errorDescription;
		}
		/// <summary>
		/// Chains to the one-argument constructor, then overwrites the default reconnect flag.
		/// </summary>
		public ConnectionErrorEventArgs(string errorDescription, bool canReconnect) : this(errorDescription)
		{
			_can_reconnect = canReconnect;
		}
		
		public string ErrorDescription
		{
			get
			{
				return _error_description;
			}
		}

		public bool CanReconnect
		{
			get
			{
				return _can_reconnect;
			}
		}
	}
	
	public class ErrorEventArgs : System.EventArgs
	{
		private string _error_description;
		/// <summary>
		/// A public field that defaults to true and can be changed by any handler holding the args.
		/// </summary>
		public bool CanUpdateData = true;
		
		public ErrorEventArgs(string errorDescription)
		{
			_error_description = errorDescription;
		}
		
		public string ErrorDescription
		{
			get
			{
				return _error_description;
			}
		}
	}
	
	public class MessageEventArgs : System.EventArgs
	{
		private string _message;
		
		public MessageEventArgs(string message)
		{
			_message = message;
		}
		
		public string Message
		{
			get
			{
				return _message;
			}
		}
	}
	
	public class ConnectionStateEventArgs : System.EventArgs
	{
		private ConnectionState _ConnectionState;
		
		public ConnectionStateEventArgs(ConnectionState connectionState)
		{
			_ConnectionState = connectionState;
		}
		
		public ConnectionState ConnectionState
		{
			get
			{
				return _ConnectionState;
			}
		}
	}
	
	public class NewServerTimeStampEventArgs : System.EventArgs
	{
		private DateTime _universalTimeStamp;
		/// <summary>
		/// Both values are stored exactly as passed. No conversion to universal time and no
		/// truncation of seconds happens here.
		/// </summary>
		private bool _ignoreSeconds;
		
		public DateTime UniversalTimeStamp
		{
			get
			{
				return _universalTimeStamp;
			}
		}
		
		public bool IgnoreSeconds
		{
			get
			{
				return _ignoreSeconds;
			}
		}
		
		public NewServerTimeStampEventArgs(DateTime universalTimeStamp, bool ignoreSeconds)
		{
			_universalTimeStamp = universalTimeStamp;
			_ignoreSeconds = ignoreSeconds;
		}
	}
}
