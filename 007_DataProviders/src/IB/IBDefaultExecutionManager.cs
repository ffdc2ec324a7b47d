/*
 * Declares the IB data provider's default execution manager, which adds no behaviour of its own to
 * the generic base that handles IBTradeOrder orders.
 */
using talmeZa.Trading;
using talmeZa.Instruments;
using talmeZa;

namespace DataProviders.IB
{
    [ExecutionManager("Default Execution Manager",   // Provider name
                       "{966A08FF-607E-4629-A54E-D4A01D1CF6ED}")] //Provider type GUID   
    class IBDefaultExecutionManager : ExecutionManagerBase<IBDataProvider, IBTradeOrder>
    {
        /// <summary>
        /// Only calls the parameterless base constructor, so any setup comes from
        /// ExecutionManagerBase.
        /// </summary>
        public IBDefaultExecutionManager() : base()
        {
        }
    }

}
