/*
 * Holds one simulated-order statistic tagged by type and carrying either a number or a text, plus
 * an EventArgs class that passes one statistic to event handlers. StringValue prefers the text;
 * failing that it formats the number with the invariant culture, or returns an empty string when
 * the number is NaN.
 */
using System;
using System.Globalization;

namespace talmeZa.Trading
{
    public class SimulatedOrderStatistics
    {
        private SimulatedOrderStatisticsType _simulated_order_statistics_type;
        private string _string_value;
        /// <summary>
        /// NaN means no number. The string constructor leaves it as NaN, so IsDoubleValue is false
        /// for text statistics and also for a NaN passed to the numeric constructor.
        /// </summary>
        private double _value = double.NaN;

        public SimulatedOrderStatistics(SimulatedOrderStatisticsType type, double value)
        {
            _simulated_order_statistics_type = type;
            _value = value;
        }

        public SimulatedOrderStatistics(SimulatedOrderStatisticsType type, string value)
        {
            _simulated_order_statistics_type = type;
            _string_value = value;
        }
        
        public SimulatedOrderStatisticsType Type
        {
            get { return _simulated_order_statistics_type; }
        }
        public double Value
        {
            get { return _value;}
        }

        /// <summary>
        /// Example: a value of 1.5 gives "1.5" under any culture. A null text passed to the string
        /// constructor falls through to the number branch and gives "".
        /// </summary>
        public string StringValue
        {
            get
            {
                if (_string_value == null)
                {
                    if (double.IsNaN(_value))
                    {
                        return "";
                    }
                    else
                    {
                        return _value.ToString(CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    return _string_value;
                }
            }
        }

        public bool IsDoubleValue
        {
            get { return !double.IsNaN(_value); }
        }
    }

    public class SimulatedOrderStatisticsEventArgs : EventArgs
    {
        public SimulatedOrderStatistics SimulatedOrderStatistics;

        public SimulatedOrderStatisticsEventArgs(SimulatedOrderStatistics simulatedOrderStatisticsStatistics)
        {
            SimulatedOrderStatistics = simulatedOrderStatisticsStatistics;
        }
    }
}
