/*
 * Unit tests for four melretix pieces that share no state: the daylight-saving switches of a
 * CustomTimeZone, the drain order of a LimitedPriorityQueue, the events of an evented list, and
 * ExceptionLogger writing an exception chain to crash.log. Only the logger test touches the file
 * system.
 */
using System;
using melretix;
using melretix.Collections;
using melretix.Collections.Generic;
using melretix.Logging;
using melretix.Threading.Collections;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Daylight saving starts on the second Sunday of March at 2:00 and ends on the given
        /// Sunday of November at 2:00, adding 60 minutes; only the end week varies between callers.
        /// </summary>
        static DaylightSavingSettings UsRule(DaylightSavingWeek endWeek)
        {
            return new DaylightSavingSettings
            {
                DaylightSavingDelta = 60,
                StartDaylightSavingWeek = DaylightSavingWeek.SecondWeek, StartDayOfWeek = DayOfWeek.Sunday, StartHour = 2, StartMonth = 3,
                EndDaylightSavingWeek = endWeek, EndDayOfWeek = DayOfWeek.Sunday, EndHour = 2, EndMonth = 11
            };
        }

        [Fact]
        public void CustomTimeZoneSwitchesAtTheLocalDaylightSavingTransitions()
        {
            var eastern = new CustomTimeZone("EST", "EDT", -300, UsRule(DaylightSavingWeek.FirstWeek));
            // 2024: daylight saving from Sunday 10 March 2:00 EST (7:00 UTC) to Sunday 3 November 2:00 EDT (6:00 UTC)
            Assert.Equal(new DateTime(2024, 3, 10, 1, 59, 0), eastern.ToLocalTime(new DateTime(2024, 3, 10, 6, 59, 0)));
            // 7:00 UTC is the start itself: 2:00 EST becomes 3:00 EDT, so the local clock skips
            // the 2:00 hour.
            Assert.Equal(new DateTime(2024, 3, 10, 3, 0, 0), eastern.ToLocalTime(new DateTime(2024, 3, 10, 7, 0, 0)));
            Assert.Equal(new DateTime(2024, 11, 3, 1, 59, 0), eastern.ToLocalTime(new DateTime(2024, 11, 3, 5, 59, 0)));
            // At 6:00 UTC the offset falls back to five hours, so 1:00 follows the 1:59 above and
            // the local hour from 1:00 occurs twice.
            Assert.Equal(new DateTime(2024, 11, 3, 1, 0, 0), eastern.ToLocalTime(new DateTime(2024, 11, 3, 6, 0, 0)));
            Assert.Equal(TimeSpan.FromHours(-4), eastern.GetUtcOffset(new DateTime(2024, 7, 1, 12, 0, 0)));
            Assert.Equal(TimeSpan.FromHours(-5), eastern.GetUtcOffset(new DateTime(2024, 1, 15, 12, 0, 0)));

            // Last: the last Sunday of November (30th in 2025), not the first nor the fourth (23rd)
            var central = new CustomTimeZone("CST", "CDT", -360, UsRule(DaylightSavingWeek.Last));
            // -360 plus the 60 minutes of daylight saving gives UTC-5, so 12:00 UTC reads 7:00:
            // the 27th is still summer time under Last.
            Assert.Equal(new DateTime(2025, 11, 27, 7, 0, 0), central.ToLocalTime(new DateTime(2025, 11, 27, 12, 0, 0)));
            Assert.Equal(new DateTime(2025, 12, 1, 6, 0, 0), central.ToLocalTime(new DateTime(2025, 12, 1, 12, 0, 0)));
        }

        [Fact]
        public void LimitedPriorityQueueDrainsHighestPriorityFirstInArrivalOrder()
        {
            // The converter is found by its full name in the queue's assembly; the true argument
            // lets Activator use a non-public parameterless constructor.
            Type converterType = typeof(LimitedPriorityQueue<,>).Assembly.GetType("melretix.Threading.Collections.StringPriorityConverter");
            var queue = new LimitedPriorityQueue<string, string>((IPriorityConverter<string>)Activator.CreateInstance(converterType, true));
            queue.Enqueue("a", "low");
            // HIGH and high rank alike, as the expected order shows: b comes out before d because
            // it arrived first.
            queue.Enqueue("b", "HIGH");
            queue.Enqueue("c", "medium");
            queue.Enqueue("d", "high");

            Assert.Equal(new[] { "b", "d", "c", "a" }, new[] { queue.Dequeue(), queue.Dequeue(), queue.Dequeue(), queue.Dequeue() });
            string item;
            Assert.False(queue.Dequeue(out item));
        }

        [Fact]
        public void CollectionEventsReachHandlersWithIndexAndValue()
        {
            var list = new GenericListCollectionBaseWithEvents<string>();
            string log = "";
            list.Inserted += (sender, ea) => log += "+" + ea.Index + ea.Value;
            list.Removed += (sender, ea) => log += "-" + ea.Index + ea.Value;
            list.Cleared += (sender, ea) => log += "clear";
            list.Add("x");
            list.Add("y");
            list.RemoveAt(0);
            // Clear raises only Cleared, not one Removed per remaining item: the expected log has
            // no -0y.
            list.Clear();
            Assert.Equal("+0x+1y-0xclear", log);
        }

        [Fact]
        public void ExceptionLoggerAppendsTheExceptionChainToCrashLog()
        {
            string dir = melretix.Application.ApplicationConfiguration.CurrentVersionBaseDirectory;
            System.IO.Directory.CreateDirectory(dir);
            // A fresh GUID as the inner message lets the match below find this run's entry in a
            // file that is appended to.
            string cause = Guid.NewGuid().ToString("N");
            ExceptionLogger.Default.OnException(new Exception("outer", new InvalidOperationException(cause)));

            string log = System.IO.File.ReadAllText(dir + "crash.log");
            Assert.Contains("Inner Exception details:" + Environment.NewLine + "System.InvalidOperationException: " + cause, log);
        }
    }
}
