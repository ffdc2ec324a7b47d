/*
 * Sorts instrument types into futures and options using fixed sets of enum values.
 */
namespace talmeZa.Instruments
{
    using System.Windows.Forms;
    using melretix.Application.PlugIns;
    using melretix.Drawing.Charts;
    using melretix.Windows.Forms;
    using melretix;
    using talmeZa.Instruments;

    public sealed class InstrumentTypeHelper
    {
        public static bool IsFutures(InstrumentType instrumentType)
        {
            // Only plain Futures counts; FuturesOption is treated as an option and not as futures.
            return (instrumentType == InstrumentType.Futures);
        }

        public static bool IsOption(InstrumentType instrumentType)
        {
            // Exactly four option kinds qualify; any other InstrumentType returns false.
            return ( instrumentType == InstrumentType.CurrencyOption ||
                     instrumentType == InstrumentType.FuturesOption  ||
                     instrumentType == InstrumentType.IndexOption    ||
                     instrumentType == InstrumentType.StockOption );
        }
    }
}
