/*
 * String series kept in ValueSeries list storage. Each new bar repeats the previous string, and
 * the explicit IStringSeriesModifyValue members read, overwrite or append raw list entries.
 */
using System.Collections.Generic;
using talmeZa.Analysis.Internal;

namespace talmeZa.Analysis.ValueSeries
{
    /// <summary>
    /// Последовательность значений строковой переменной.
    /// Используется для объявлений переменных									
    /// </summary>
    public class StringSeries : ValueSeries<string>, IStringSeriesModifyValue
    {
        public StringSeries(string defaultValue)
            : base(false, defaultValue)
        {
        }
        public StringSeries(bool keepValueIntrabar, string defaultValue)
            : base(keepValueIntrabar, defaultValue)
        {
        }

        public StringSeries()
            : base(false)
        {
        }

        public StringSeries(bool keepValueIntrabar)
            : base(keepValueIntrabar)
        {
        }

        protected override void AddNewValue()
        {
            int cnt = List.Count;
            // Only the very first entry goes through Add; after that the last string is copied
            // forward, so [x] becomes [x, x].
            if (cnt == 0)
                Add("");
            else
                List.Add(List[cnt - 1]);
        }

        void IStringSeriesModifyValue.SetValue(int index, string value)
        {
            // Raw list index with no Limiter shift; List index 0 is the first entry appended.
            List[index] = value;
        }

        string IStringSeriesModifyValue.GetValue(int index)
        {
            return List[index];
        }

        void IStringSeriesModifyValue.AddValue(string value)
        {
            Add(value);
        }
    }
}
