/*
 * Reads and writes one HTTP-style request or response over a NetworkStream, with text headers in a
 * Hashtable and a raw byte body. Receive fills the fields from the wire, and Send writes them back
 * in the same first-line, headers and body layout. HttpMessageException carries a ready-made error
 * response that a caller can pass to Send. Whether a message is a response depends only on Verb,
 * which Receive leaves null for responses. Content-Length and Correlation-Id are plain header
 * entries, so those properties and the Headers table share one state.
 */
namespace melretix.Net.BiDirectionalConnection
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// Raised while parsing, as by ThrowBadRequest; Error is a complete response with version
    /// HTTP/1.1 plus the given status and reason.
    /// </summary>
    public class HttpMessageException : Exception
    {
        public HttpMessage Error;

        public HttpMessageException(string status, string reason)
        {
            Error = new HttpMessage();
            Error.Status = status;
            Error.Reason = reason;
            Error.Version = "HTTP/1.1";
        }
    }

    public class HttpMessage
    {
        public string Verb;
        public string RequestUri;

        public string Version;

        public string Status;
        public string Reason;

        /// <summary>
        /// The default Hashtable comparer is case-sensitive, so the property lookups match only the
        /// exact spellings Content-Length and Correlation-Id, and a repeated header overwrites the
        /// earlier value.
        /// </summary>
        public Hashtable Headers = new Hashtable();
        private byte[] body = new byte[0];

        public HttpMessage()
        {
            // A new message starts with an empty Correlation-Id header, which Send replaces with a
            // fresh GUID for requests only.
            CorrelationID = String.Empty;
        }

        public bool IsResponse
        {
            get { return Verb == null || Verb == String.Empty; }
        }

        public string CorrelationID
        {
            get
            {
                return Headers["Correlation-Id"] as string;
            }
            set
            {
                Headers["Correlation-Id"] = value;
            }
        }

        public int ContentLength
        {
            get
            {
                string contentLength = Headers["Content-Length"] as string;
                if (contentLength == null)
                    return 0;

                // Throws on text that is not an integer or is outside Int32 range; a negative
                // value parses here and Receive rejects it.
                return Int32.Parse(contentLength);
            }
            set
            {
                Headers["Content-Length"] = value.ToString();
            }
        }

        public void Send(NetworkStream stream)
        {
            StringBuilder headerText = new StringBuilder();

            if (IsResponse)
            {
                headerText.Append(Version);
                headerText.Append(' ');
                headerText.Append(Status);
                headerText.Append(' ');
                headerText.Append(Reason);
            }
            else
            {
                headerText.Append(Verb);
                headerText.Append(' ');
                headerText.Append(RequestUri);
                headerText.Append(' ');
                headerText.Append(Version);

                if (CorrelationID == String.Empty)
                {
                    CorrelationID = Guid.NewGuid().ToString();
                }
            }

            headerText.Append("\r\n");

            // An empty body leaves any existing Content-Length header untouched.
            if (body.Length > 0)
                ContentLength = body.Length;

            // Headers go out in Hashtable enumeration order, which does not follow insertion
            // order.
            IDictionaryEnumerator e = Headers.GetEnumerator();
            while (e.MoveNext())
            {
                headerText.Append(e.Key as string);
                headerText.Append(": ");
                headerText.Append(e.Value as string);
                headerText.Append("\r\n");
            }
            headerText.Append("\r\n");

            Byte[] headerBytes = Encoding.UTF8.GetBytes(headerText.ToString());
            stream.Write(headerBytes, 0, headerBytes.Length);

            stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        private void ThrowBadRequest()
        {
            throw new HttpMessageException("400", "Bad request");
        }

		public void Receive(NetworkStream stream)
		{
			MemoryStream headerBuffer = new MemoryStream();
			bool hasEOL = false;

			// find end of headers
			int read;
			// Copies the header bytes line by line, keeping each CR and the byte after it, and
			// stops at a line that starts with CR. For "GET / HTTP/1.1\r\nHost: a\r\n\r\n", two
			// lines are copied whole, then the third read finds CR at once and the final CRLF is
			// copied before the break.
			do
			{
				read = stream.ReadByte();
				if (read == '\r')
				{
					headerBuffer.WriteByte((byte)read);
					read = stream.ReadByte();

					headerBuffer.WriteByte((byte)read);
					hasEOL = true;
					break;
				}

				while (read != '\r')
				{
					if (read == -1)
						throw new IOException("The connection was closed");
					headerBuffer.WriteByte((byte)read);
					read = stream.ReadByte();

					if (read == '\r')
						break;
				}

				headerBuffer.WriteByte((byte)read);
				read = stream.ReadByte();
				headerBuffer.WriteByte((byte)read);

			} while (true);

            if (!hasEOL)
                ThrowBadRequest();

			headerBuffer.Position = 0L;
            StreamReader reader = new StreamReader(headerBuffer, Encoding.UTF8);

			string line = reader.ReadLine();
			int space = line.IndexOf(' ');
            if (space == -1)
                ThrowBadRequest();

			// verb
			string verb = line.Substring(0, space);
			// A first token that starts with HTTP marks a response: "HTTP/1.1 404 Not Found" gives
			// Status 404 and Reason "Not Found", since the reason keeps everything after the
			// second space. Otherwise "GET /a HTTP/1.1" gives Verb GET, RequestUri /a and Version
			// HTTP/1.1.
			if (verb.ToUpper().StartsWith("HTTP"))
			{
				Version = verb;
				line = line.Substring(space + 1);
				space = line.IndexOf(' ');
                if (space == -1)
                    ThrowBadRequest();
				Status = line.Substring(0, space);
				Reason = line.Substring(space + 1);
			}
			else
			{
				Verb = verb;

				line = line.Substring(space + 1);
				space = line.IndexOf(' ');
                if (space == -1)
                    ThrowBadRequest();
				RequestUri = line.Substring(0, space);
				Version = line.Substring(space + 1);
			}

			// read headers
			line = reader.ReadLine();
			while (line != null && line != String.Empty)
			{
				// Splits on the first colon only, so "Host: a:80" gives key Host and value a:80.
				string[] parts = line.Split(new char[] { ':' }, 2);
				string key = parts[0].Trim();
				Headers[key] = parts[1].Trim();
				line = reader.ReadLine();
			}

			int contentLength = ContentLength;
			if (contentLength < 0)
				ThrowBadRequest();
			if (contentLength == 0)
				return;

			// the buffer grows with the bytes that actually arrive
			MemoryStream bodyBuffer = new MemoryStream();
			// Reads in pieces of at most 8192 bytes, so a length of 10000 takes one read of up to
			// 8192 and then one of up to 1808. If the stream ends early, the loop stops and the
			// body holds only the bytes that arrived.
			Byte[] chunk = new Byte[Math.Min(contentLength, 8192)];
			int remaining = contentLength;
			while (remaining > 0)
			{
				int count = stream.Read(chunk, 0, Math.Min(chunk.Length, remaining));
				if (count <= 0)
					break;
				bodyBuffer.Write(chunk, 0, count);
				remaining -= count;
			}
			body = bodyBuffer.ToArray();
		}

        public byte[] Body
        {
            get { return body; }
            set
            {
                body = value;
                if (body.Length > 0)
                    ContentLength = body.Length;
            }
        }
    }
}
