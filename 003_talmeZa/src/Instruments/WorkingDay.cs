/*
 * Represents a day that is never a holiday and keeps its own collection of trading sessions.
 */
using System.Collections.Generic;
using talmeZa.Instruments.Collections;
using talmeZa.Instruments;
namespace talmeZa.Instruments
{
    public class WorkingDay:Day
    {
        private TradingSessionCollection _trading_sessions = new TradingSessionCollection();

        #region Constructors
        public WorkingDay(int month, int dayOfMonth, TradingSessionCollection tradingSessions)
            : base(month, dayOfMonth)
        {
            // AddRange adds the given sessions to this day's private collection, so later
            // additions to or removals from the caller's collection do not change this day.
            _trading_sessions.AddRange(tradingSessions);
        }
        #endregion

        public override bool IsHoliday
        {
            get { return false;}
        }

        public override TradingSessionCollection TradingSessions
        {
            get { return _trading_sessions; }
        }
    }
}
