/*
 * Defines a bar whose span is set by its ticks rather than by a fixed interval, so its end time
 * follows the last tick it received. Construction and loading both finish with the universal end
 * equal to the last tick time. CreateTimes converts the universal start and end to the
 * instrument's local zone, and UpdateTimes then turns the local times back into universal chart
 * limits. The membership tests compare against these stored bounds, using different open and
 * closed ends.
 */
using System;
using talmeZa.Instruments;
using melretix.Serialization;

namespace talmeZa.Data {
    [CustomSerializable("{FBAA9A47-FDDA-48b8-B679-92FBE183F425}")]
    public class VolumeBar : Bar, ICustomSerializable {
        public VolumeBar(Instrument instrument, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber)
            : base(instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber) {
            // Records universalEndTime as the last tick time through the bar-modifier interface,
            // so a new bar starts with its end at that tick.
            internal_construct();
            (this as IBarModifier).SetLastTickTime(universalEndTime, instrument);
        }

        public VolumeBar(Serializer serializer)
            : base(serializer) {
            internal_construct();
        }

        void internal_construct() { }

        public override void Serialize(Serializer serializer) {
            serializer.StartElement("VolumeBar");
            base.Serialize(serializer);
            serializer.EndElement();
            // On load, the end time is taken from the restored last tick time, which keeps the
            // bar's end tied to its final tick.
            if (serializer.Loading) {
                universal_end_time = _last_tick_universal_time;
                internal_construct();
            }
        }

        public static VolumeBar Create(Instrument instrument, DateTime universalStartTime, DateTime universalEndTime, double open, double high, double low, double close, long openInterest, long volume, int barNumber) {
            return new VolumeBar(instrument, universalStartTime, universalEndTime, open, high, low, close, openInterest, volume, barNumber);
        }

        public override BarType BarType { get { return BarType.Volume; } }

        protected override void CreateTimes(Instrument instrument) {
            // Find local start time
            start_time = instrument.TimeZone.ToLocalTime(universal_start_time);
            // Find local end time
            end_time = instrument.TimeZone.ToLocalTime(universal_end_time);

            UpdateTimes(instrument);
        }

        protected override void UpdateTimes(Instrument instrument) {
            // Runs the base update first; the chart limits are then the local StartTime and
            // EndTime converted back to universal time.
            base.UpdateTimes(instrument);
            // Find Universal chart limit times
            _chart_start_time = instrument.TimeZone.ToUniversalTime(StartTime);
            _chart_end_time = instrument.TimeZone.ToUniversalTime(EndTime);
        }

        protected override void SetLastTickTime(DateTime universalLastTickTime, Instrument instrument) {
            // Moves the bar's end to the new tick in both universal and local time before the base
            // class records the tick.
            universal_end_time = universalLastTickTime;
            end_time = instrument.TimeZone.ToLocalTime(universal_end_time);
            base.SetLastTickTime(universalLastTickTime, instrument);
        }

        internal override bool IsEndTimeBelongsToThisBar(DateTime universalTime) {
            // The range is open at the start and closed at the end. For a bar from 10:00 to 10:05,
            // 10:05 counts as this bar's end and 10:00 does not. A bar whose start equals its end
            // matches nothing.
            return universalTime > universal_start_time && universalTime <= universal_end_time;
        }

        internal override bool IsTimeBelongsToThisBar(DateTime universalTime) {
            // The opposite range, closed at the start and open at the end. For a bar from 10:00 to
            // 10:05, 10:00 belongs and 10:05 does not.
            return universalTime >= universal_start_time && universalTime < universal_end_time;
        }

        internal override bool IsLocalTimeBelongsToThisBar(DateTime time) {
            return time >= start_time && time < end_time;
        }

        /// <summary>
        /// Derived from the local times, so it varies from bar to bar and is zero when start and
        /// end coincide.
        /// </summary>
        public override TimeSpan TimeInterval { get { return EndTime - StartTime; } }

        DateTime _chart_start_time;
        internal override DateTime UniversalChartStartTime { get { return _chart_start_time; } }

        DateTime _chart_end_time;
        internal override DateTime UniversalChartEndTime { get { return _chart_end_time; } }
    }
}
