/*
 * A bar that spans one calendar month of an instrument's trading, serialized as a MonthlyBar
 * element wrapped around the base bar's data. CreateTimes takes the month of the last tick's local
 * time and sets the start to the opening time of the closest first trading session, then calls
 * UpdateTimes. UpdateTimes sets the end to the closing time of the closest last trading session,
 * placed on the month's final calendar day. It also fills the chart start, chart end and interval
 * fields, which keep their default values until it runs.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using melretix.Serialization;
using talmeZa.Instruments;

namespace talmeZa.Data
{
  [CustomSerializable("{C3D87403-D095-44d7-8FA2-163A01806773}")]
  public class MonthlyBar : TimeIntervalBar, ICustomSerializable
  {
    /// <summary>
    /// Local midnight of the start date, converted to universal time; the chart end is this value
    /// plus the length of the month in days.
    /// </summary>
    private DateTime _universal_chart_start_time;
    private DateTime _universal_chart_end_time;
    private TimeSpan _time_interval;

    private void internal_construct()
    {
    }

    public MonthlyBar(Instrument instrument, DateTime universalStartTime,
      double open, double high, double low, double close,
      long openInterest, long volume, int barNumber)
      : base(instrument, universalStartTime, open, high, low, close, openInterest, volume, TimeSpan.FromDays(1), barNumber)
    {
      internal_construct();
    }

    public MonthlyBar(Serializer serializer)
      : base(serializer)
    {
      internal_construct();
    }
    public override void Serialize(Serializer serializer)
    {
      // The element is opened before the base data is written so that the base fields are nested
      // inside it; the serializer constructor above passes the reader straight to the base.
      serializer.StartElement("MonthlyBar");
      base.Serialize(serializer);
      serializer.EndElement();
    }
    #region Properties

    public override BarType BarType
    {
      get { return BarType.Monthly; }
    }

    #endregion
    
    #region Methods implementing replacement for virtual that were defined in Bar

    protected override void CreateTimes(Instrument instrument)
    {
      // The start is derived from the last tick, so it lands on the first day of whichever local
      // month that tick falls in, at the opening hour and minute of the closest first session.
      this._last_tick_time = instrument.TimeZone.ToLocalTime(_last_tick_universal_time);
      TradingSession session = instrument.Calendar.GetClosestFirstTradingSession(new DateTime(this._last_tick_time.Year,
        this._last_tick_time.Month, 1));
      this.start_time = new DateTime(this._last_tick_time.Year, this._last_tick_time.Month, 1, session.OpeningHour,
        session.OpeningMinute, 0, 0);
      this.universal_start_time = instrument.TimeZone.ToUniversalTime(start_time);
      // UpdateTimes reads start_time, so start_time must be assigned before this call.
      this.UpdateTimes(instrument);
    }

    protected override void UpdateTimes(Instrument instrument)
    {
      base.UpdateTimes(instrument);

      // The day count is used both as the day number of the month's last day and as the interval
      // length; for example, a 30-day month gives day 30 and a 30-day interval.
      int days_to_next_month = DateTime.DaysInMonth(this.start_time.Year, this.start_time.Month);

      TradingSession session = instrument.Calendar.GetClosestLastTradingSession(new DateTime(this.start_time.Year,
        this.start_time.Month, days_to_next_month));
      // Only the session's hour and minute are used, so the end always falls on the final calendar
      // day of the month, whatever day the closest session falls on.
      end_time = new DateTime(start_time.Year, start_time.Month, days_to_next_month, session.ClosingHour,
        session.ClosingMinute, 0, 0);
      // This pushes the end to the last millisecond of the closing minute; for example, a 16:00
      // close becomes 16:00:59.999.
      if (session.IncludesClosingMinute)
        end_time = end_time + new TimeSpan(0, 0, 1, 0, -1);
      universal_end_time = instrument.TimeZone.ToUniversalTime(end_time);

      DateTime start = this.StartTime;
      this._universal_chart_start_time =
        instrument.TimeZone.ToUniversalTime(new DateTime(start.Year, this.StartTime.Month, this.StartTime.Day));
      this._time_interval = TimeSpan.FromDays(days_to_next_month);
      this._universal_chart_end_time = this._universal_chart_start_time.AddTicks(this._time_interval.Ticks);
    }

    internal override DateTime UniversalChartStartTime
    {
      get { return this._universal_chart_start_time; }
    }

    internal override DateTime UniversalChartEndTime
    {
      get { return this._universal_chart_end_time; }
    }
    #endregion
    
    #region Methods overriding virtual methods defined in Bar

    public override TimeSpan TimeInterval
    {
      get { return this._time_interval; }
    }

    /// <summary>
    /// Only universal dates are compared, inclusive at both ends, so any time on the end's
    /// universal date counts as belonging to this bar, whatever its clock time.
    /// </summary>
    internal override Boolean IsEndTimeBelongsToThisBar(DateTime universalTime)
    {
      DateTime universalDate = universalTime.Date;
      return universalDate >= this.UniversalStartTime.Date && universalDate <= this.UniversalEndTime.Date;
    }
    #endregion

    private static readonly DayOfWeek FirstDayOfWeek = CultureInfo.InvariantCulture.DateTimeFormat.FirstDayOfWeek;
  }
}
