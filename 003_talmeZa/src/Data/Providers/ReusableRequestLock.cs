/*
 * Shares one reference-counted request per unique ID. Starting a request creates it on first use
 * and increments its count; ending one decrements the count. All table access is locked on
 * Requests, and callers get clones instead of the stored object.
 */
using System.Collections.Generic;

namespace talmeZa.Data.Providers
{
	public class ReusableRequestLock : RequestLock
	{
		public ReusableRequestLock()
			: base()
		{ }

		public ReusableRequestLock(int pollingInterval)
			: base(pollingInterval)
		{ }

		public override Request StartNewRequest(IDataProvider dataProvider, string requestUniqueIDString, object requestData)
		{
			Request request = null;
			lock (Requests)
			{
				if (!Requests.TryGetValue(requestUniqueIDString, out request))
				{
					request = new Request(requestUniqueIDString, requestData);
					Requests.Add(requestUniqueIDString, request);
				}

				request.RequestLock += 1;

				return request.Clone() as Request;
			}
		}

		public override Request EndRequest(string requestUniqueIDString)
		{
			lock (Requests)
			{
				Request request = null;
				
				Requests.TryGetValue(requestUniqueIDString, out request);

				if (request != null)
				{
					// A count of one or less marks the last holder, so the entry leaves the table.
					if (request.RequestLock <= 1)
					{
						Requests.Remove(requestUniqueIDString);
						request.RequestLock -= 1;
					}
					else
						Requests[requestUniqueIDString].RequestLock -= 1;
				}

				return request != null ? request.Clone() as Request : null;
			}
		}

		public void SetRequestData(Request request, object value)
		{
			if (request == null) return;

			lock (Requests)
			{
				// Looks up the stored request by ID because callers hold clones; an unknown ID is
				// ignored.
				Requests.TryGetValue(request.RequestUniqueIDString, out request);

				if (request != null)
					request.SetRequestData(value);
			}
		}
	}
}
