/*
 * Describes an indicator as analysis technique info, forwarding name, category, user-creatable
 * flag and plug-in info unchanged.
 */
using melretix.Application.PlugIns;

namespace talmeZa.Analysis.Indicators
{
    public class IndicatorInfo : AnalysisTechniqueInfo
    {
        public IndicatorInfo(string name, string category, bool userCreatable, PlugInInfo plugInInfo)
            : base(name, category, userCreatable, plugInInfo)
        {
        }
    }
}
