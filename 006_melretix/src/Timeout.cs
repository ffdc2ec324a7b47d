using System;

namespace melretix
{
	/// <summary>
	/// A deadline that starts when it is made: IsExpired turns true once the given span has passed.
	/// </summary>
	public class Timeout
	{
		private DateTime _deadline;

		public Timeout(TimeSpan timeSpan)
		{
			_deadline = DateTime.UtcNow + timeSpan;
		}

		public bool IsExpired
		{
			get { return DateTime.UtcNow >= _deadline; }
		}
	}
}
