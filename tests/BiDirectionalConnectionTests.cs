/*
 * Checks a connection class in which each end of one TCP socket pair both sends requests and
 * serves the other end's requests through a handler that builds the answer. Two Connection objects
 * wrap the two sockets, and each runs its ThreadProc on a background thread as its receive loop.
 * SendRequest, or BeginSendMessage with EndSendMessage, on one end is answered by the other end's
 * handler. That handler echoes verb, URI and body after a prefix, so the answer body shows which
 * end answered and what it received.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using melretix.Net.BiDirectionalConnection;
using Xunit;

namespace Tests
{
    public class BiDirectionalConnectionTests
    {
        /// <summary>
        /// Builds a 200 answer whose body is the prefix followed by verb, URI and UTF-8 body,
        /// joined by spaces. For example, prefix "server: " and a POST of "buy 10" to /orders give
        /// "server: POST /orders buy 10". An empty request body leaves a trailing space.
        /// </summary>
        static HttpMessage Answer(string prefix, HttpMessage request)
        {
            HttpMessage response = new HttpMessage();
            response.Version = "HTTP/1.1";
            response.Status = "200";
            response.Reason = "OK";
            response.Body = Encoding.UTF8.GetBytes(prefix + request.Verb + " " + request.RequestUri + " " + Encoding.UTF8.GetString(request.Body));
            return response;
        }

        /// <summary>
        /// The body is UTF-8 encoded, so an empty string gives a zero-length body rather than null.
        /// </summary>
        static HttpMessage Request(string verb, string uri, string body)
        {
            HttpMessage request = new HttpMessage();
            request.Verb = verb;
            request.RequestUri = uri;
            request.Version = "HTTP/1.1";
            request.Body = Encoding.UTF8.GetBytes(body);
            return request;
        }

        /// <summary>
        /// Runs the receive loop on a background thread, so a loop still running after a failed
        /// test does not keep the process alive. The thread is returned so a test can Join it.
        /// </summary>
        static Thread Listen(Connection connection)
        {
            Thread thread = new Thread(connection.ThreadProc);
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        /// <summary>
        /// Port 0 lets the system choose a free loopback port, and the client connects to the
        /// endpoint the listener actually got. The accepted socket is the server end. Stopping the
        /// listener after the accept leaves that accepted connection open.
        /// </summary>
        static void ConnectedPair(out Socket clientSocket, out Socket serverSocket)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            clientSocket.Connect((IPEndPoint)listener.LocalEndpoint);
            serverSocket = listener.AcceptSocket();
            listener.Stop();
        }

        [Fact]
        public void EachEndSendsARequestAndGetsItsAnswer()
        {
            Socket clientSocket, serverSocket;
            ConnectedPair(out clientSocket, out serverSocket);

            // Both ends get a handler, since either end may be asked a request; the prefix tells
            // whose handler answered.
            Connection client = new Connection(clientSocket, r => Answer("client: ", r));
            Connection server = new Connection(serverSocket, r => Answer("server: ", r));
            Thread clientThread = Listen(client);
            Thread serverThread = Listen(server);

            // Blocks until the server's loop has run its handler and the answer has come back
            // through the client's loop.
            HttpMessage answer = client.SendRequest(Request("POST", "/orders", "buy 10"));
            Assert.True(answer.IsResponse);
            Assert.Equal("200", answer.Status);
            Assert.Equal("server: POST /orders buy 10", Encoding.UTF8.GetString(answer.Body));

            // The same socket pair carries a request the other way, this time answered by the
            // client's handler.
            answer = server.SendRequest(Request("GET", "/quotes", ""));
            Assert.Equal("client: GET /quotes ", Encoding.UTF8.GetString(answer.Body));

            // closing one end ends the receive loops of both
            client.Dispose();
            // The five-second limit makes a receive loop that never ends fail the test instead of
            // hanging it.
            Assert.True(clientThread.Join(5000));
            Assert.True(serverThread.Join(5000));
        }

        [Fact]
        public void ARequestThatFailsOrGetsNoAnswerIsAnsweredWithAnErrorAndTheNextIsServed()
        {
            Socket clientSocket, serverSocket;
            ConnectedPair(out clientSocket, out serverSocket);

            Connection client = new Connection(clientSocket, r => Answer("client: ", r));
            // Throws for /fail and returns null for /none; the caller expects both to come back as
            // a 500 answer.
            Connection server = new Connection(serverSocket, r =>
                r.RequestUri == "/fail" ? throw new System.InvalidOperationException("no such order") : r.RequestUri == "/none" ? null : Answer("server: ", r));
            Listen(client);
            Listen(server);

            foreach (string uri in new[] { "/fail", "/none" })
            {
                // The wait handle is signalled once an answer is in, and EndSendMessage then hands
                // back that answer.
                System.IAsyncResult failed = client.BeginSendMessage(Request("GET", uri, ""));
                Assert.True(failed.AsyncWaitHandle.WaitOne(5000));
                Assert.Equal("500", client.EndSendMessage(failed).Status);
            }
            // After both failures the same connection still serves a normal request, so neither
            // failure ended the server's loop.
            Assert.Equal("server: POST /orders buy 10", Encoding.UTF8.GetString(client.SendRequest(Request("POST", "/orders", "buy 10")).Body));
            client.Dispose();
        }

        [Fact]
        public void ARequestWhoseHeadersArriveInPiecesIsAnswered()
        {
            Socket clientSocket, serverSocket;
            ConnectedPair(out clientSocket, out serverSocket);

            Connection server = new Connection(serverSocket, r => Answer("server: ", r));
            Thread serverThread = Listen(server);

            // the request line first, the rest of the headers and the body a moment later
            NetworkStream stream = new NetworkStream(clientSocket, true);
            // The pause between the two writes lets the server read the request line before the
            // rest of the headers exists on the wire.
            byte[] first = Encoding.ASCII.GetBytes("POST /orders HTTP/1.1\r\n");
            stream.Write(first, 0, first.Length);
            Thread.Sleep(300);
            // Content-Length 6 is the byte length of "buy 10", so the body ends exactly at the end
            // of this write.
            byte[] rest = Encoding.ASCII.GetBytes("Correlation-Id: 1\r\nContent-Length: 6\r\n\r\nbuy 10");
            stream.Write(rest, 0, rest.Length);

            // No Connection wraps the client end in this test, so the answer is parsed straight
            // from the raw stream.
            HttpMessage answer = new HttpMessage();
            answer.Receive(stream);
            Assert.Equal("200", answer.Status);
            Assert.Equal("server: POST /orders buy 10", Encoding.UTF8.GetString(answer.Body));

            // The stream was created owning the socket, so closing it closes the client end, which
            // is what must end the server's loop.
            stream.Close();
            Assert.True(serverThread.Join(5000));
        }
    }
}
