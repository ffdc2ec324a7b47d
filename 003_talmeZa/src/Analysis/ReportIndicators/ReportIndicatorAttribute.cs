/*
 * Class-only attribute that marks an analysis technique with a given name and the fixed kind
 * "ReportIndicator".
 */
using System;

namespace talmeZa.Analysis.ReportIndicators
{
    [Serializable]
    [AttributeUsage(AttributeTargets.Class)]
    public class ReportIndicatorAttribute : AnalysisTechniqueAttribute
    {
        public ReportIndicatorAttribute(string name) 
            : base(name, "ReportIndicator") {}
    }
}
