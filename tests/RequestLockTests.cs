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

        [Fact]
        public void AProviderWhoseRequestEndedLeavesTheHeadOfTheQueueToTheProviderThere()
        {
            var requestLock = new ExclusiveRequestLock(10);
            var a = new RandomDataProvider();
            var b = new RandomDataProvider();
            var c = new RandomDataProvider();
            var h = new RandomDataProvider();
            var g = new RandomDataProvider();
            try
            {
                // h holds Y; g gave up waiting on Y at its shutdown and ends its hold later.
                requestLock.StartNewRequest(h, "Y");
                Task<Request> gaveUp = StartOnThread(requestLock, g, "Y");
                g.ShutdownEvent.Set();
                Assert.True(gaveUp.Wait(5000));
                // c waits on Y at the head of the queue, b on X behind it; X is then ended in full.
                requestLock.StartNewRequest(a, "X");
                Task<Request> head = StartOnThread(requestLock, c, "Y");
                Task<Request> ended = StartOnThread(requestLock, b, "X");
                requestLock.EndRequest("X");
                requestLock.EndRequest("X");
                Assert.True(ended.Wait(5000));
                Assert.Null(ended.Result);
                requestLock.EndRequest("Y");
                requestLock.EndRequest("Y");
                Assert.True(head.Wait(5000));
                Assert.Equal("Y", head.Result.RequestUniqueIDString);
            }
            finally
            {
                c.ShutdownEvent.Set();
            }
        }
    }
}
