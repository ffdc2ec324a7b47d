/*
 * Carries a request's identifier, an optional data object and a 64-bit lock counter for a data
 * provider, with each field accessed through Interlocked. The identifier is fixed at construction;
 * the data can be replaced only through the internal setter.
 */
using System;

using System.Threading;

namespace talmeZa.Data.Providers
{
    public class Request : ICloneable
    {        
        private string _request_unique_id_string;        
        private object _request_data;
        private long _request_lock;

        public Request() : this(null)
        { 
        }

        public Request(string requestUniqueIDString) : this(requestUniqueIDString, null)
        {            
        }

        public Request(string requestUniqueIDString, object requestData)
        {
            _request_unique_id_string = requestUniqueIDString;            
            _request_data = requestData;
        }

        public string RequestUniqueIDString
        {
            get
            {
                string get_val = null;

                // The field is copied into a local through Interlocked.Exchange and the local is
                // returned.
                Interlocked.Exchange(ref get_val, _request_unique_id_string);

                return get_val;
            }
        }

        public object RequestData
        {
            get
            {
                object get_val = null;

                Interlocked.Exchange(ref get_val, _request_data);

                return get_val;
            }
        }

        public long RequestLock
        {
            get
            {
                // Interlocked.Read keeps the 64-bit value from being read half-written on 32-bit
                // platforms.
                return Interlocked.Read(ref _request_lock);
            }
            set
            {
                Interlocked.Exchange(ref _request_lock, value);
            }
        }

        internal void SetRequestData(object value)
        {
            Interlocked.Exchange(ref _request_data, value);
        }

        public bool CanBeClosed
        {
            get
            {
                // The request may close only while the counter is exactly zero.
                return RequestLock == 0;
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // MemberwiseClone shares the data object and copies the counter's value at that
            // moment.
            Request clone = this.MemberwiseClone() as Request;
            
            return clone;
        }

        #endregion
    }
}
