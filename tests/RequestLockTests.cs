using System.Threading;
using System.Threading.Tasks;
using talmeZa.Data.Providers;
using DataProviders;
using Xunit;

namespace Tests
{
    public class RequestLockTests
    {
        // Starts the request on its own thread and gives it time to join the queue; the task ends
        // with what StartNewRequest returned.
        static Task<Request> StartOnThread(ExclusiveRequestLock requestLock, IDataProvider provider, string id)
        {
            var task = Task.Run(() => requestLock.StartNewRequest(provider, id));
            Thread.Sleep(200);
            return task;
        }

        [Fact]
        public void AProviderWaitingOnARequestIsServedAfterAnotherStartsAFreshRequest()
        {
            var requestLock = new ExclusiveRequestLock(10);
            var a = new RandomDataProvider();
            var b = new RandomDataProvider();
            var c = new RandomDataProvider();
            try
            {
                requestLock.StartNewRequest(a, "X");
                Task<Request> waiting = StartOnThread(requestLock, b, "X");
                requestLock.StartNewRequest(c, "Y");
                requestLock.EndRequest("X");
                Assert.True(waiting.Wait(5000));
                Assert.Equal("X", waiting.Result.RequestUniqueIDString);
            }
            finally
            {
                b.ShutdownEvent.Set();
            }
        }
    }
}
