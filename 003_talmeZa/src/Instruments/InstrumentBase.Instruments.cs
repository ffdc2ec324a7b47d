/*
 * Stock instrument preset for samples. It has no data providers, minimum move, price scale and big
 * point value of 1, and an as-is price scale. It uses an NYSE exchange with a shared flat calendar
 * and an Eastern time zone built once in the static constructor.
 */
#region using

using System;
using talmeZa.Data.Providers;
using melretix.Serialization;
using melretix.Threading;
using melretix;

#endregion using

namespace talmeZa.Instruments
{
  [CustomSerializableAttribute("{0B2102E8-FECC-4915-BC10-B02D7325838F}")]
  public class SampleStock : Stock
  {
    private static System.TimeZone _easternTimeZone;
    private static Calendar _calendar;
    static SampleStock()
    {
      _calendar = new FlatCalendar();
      // Offset -300 minutes is UTC-5. Daylight saving adds 60 minutes from the second Sunday of
      // March at 2:00 until the first Sunday of November at 2:00.
      _easternTimeZone = new CustomTimeZone(
        "EST",
        "EDT",
        -300,
        new DaylightSavingSettings
          {
            DaylightSavingDelta = 60,
            EndDaylightSavingWeek = DaylightSavingWeek.FirstWeek,
            EndDayOfWeek = DayOfWeek.Sunday,
            EndHour = 2,
            EndMonth = 11,
            StartDaylightSavingWeek = DaylightSavingWeek.SecondWeek,
            StartDayOfWeek = DayOfWeek.Sunday,
            StartHour = 2,
            StartMonth = 3
          }
        );
    }
    #region Construction
    public SampleStock(string symbolName, string symbolRoot, string description)
    :
    base(
    symbolName,
    symbolRoot,
    description,
    null,
    null,
    new Exchange(
      "NYSE",
      "NYSE",
      _easternTimeZone,
      _calendar),
      _calendar,
      1, 1, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs)
    )
    {
    }
    #endregion Construction
  }
}
