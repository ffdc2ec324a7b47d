/*
 * Axis label formatters turn a value into label text. The simple formatter applies a .NET numeric
 * format string, and rounding by default returns the value unchanged.
 */
namespace melretix.Drawing.Charts.Axes {
    public abstract class AxisLabelFormatter {
        public abstract string ValueToString(double value);
        public virtual double GetRoundedValue(double y) {
            return y;
        }
    }

    public class SimpleAxisLabelFormatter : AxisLabelFormatter {
        public string Format;
        public SimpleAxisLabelFormatter(string format) {
            Format = format;
        }
        public override string ValueToString(double value) {
            return value.ToString(Format);
        }
    }
}
