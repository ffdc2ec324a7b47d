using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
    /// <summary>
    /// Encapsulates the required information to download a collection of bars.
    /// </summary>
    public class BarRequest
    {
        /// <summary>Gets or sets the instrument, the bars collection should belong to.</summary>
        public Instrument Instrument;
        /// <summary>Gets or sets the range, with which the bars collection will be obtained.</summary>
        public InstrumentDataRange DataRange;
        /// <summary>Gets or sets the type of bars, that should be obtained.</summary>
        public BarType TypeOfBarsToGet;
        /// <summary>Gets or sets the interval multiplier of the bars, which will be obtained.</summary>
        public int BarIntervalMultiplier;
        /// <summary>Gets or sets indication for the volume of the bars that will be obtained.</summary>
        public BarVolumeType BarVolumeType;
        /// <summary>
        /// Gets or sets value for what bar interval to actually save the data.
        /// Using this one can save the data at range of interval but provide fewer real-time and historical bars.
        /// </summary>
        public int RealBarIntervalMultiplier = 1;
        /// <summary>
        /// Initialises a new instance of the <see cref="BarRequest"/> class with the specified values.
        /// </summary>
        /// <param name="instrument">The instrument, that the bar set should belong to.</param>
        /// <param name="dataRange">The range of the data, that should be obtained.</param>
        /// <param name="typeOfBarsToGet">The type of bars, that should be obtained.</param>
        /// <param name="barIntervalMultiplier">The <see cref="IBarInterval.IntervalMultiplier"/></param>
        /// <param name="barVolumeType">Indicates which bars are required, the ones with volume, the ones without the ones with tick count.</param>
        public BarRequest(Instrument instrument, InstrumentDataRange dataRange, BarType typeOfBarsToGet, int barIntervalMultiplier, BarVolumeType barVolumeType)
        {
            // RealBarIntervalMultiplier is not set here and stays at its default of 1 unless
            // assigned afterwards.
            Instrument = instrument;
            DataRange = dataRange;
            TypeOfBarsToGet = typeOfBarsToGet;
            BarIntervalMultiplier = barIntervalMultiplier;
            BarVolumeType = barVolumeType;
        }
    }
}
