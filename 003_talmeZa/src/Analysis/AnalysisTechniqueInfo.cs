/*
 * Describes an analysis technique as graph component info, passing name, category, user-creatable
 * flag and plug-in info unchanged to GraphComponentInfo.
 */
using melretix.Application.PlugIns;
using melretix.Drawing.Charts.Components;


namespace talmeZa.Analysis
{
    public class AnalysisTechniqueInfo : GraphComponentInfo
    {
        public AnalysisTechniqueInfo(string name, string category, bool userCreatable, PlugInInfo plugInInfo)
            : base(name, category, userCreatable, plugInInfo)
        {
        }
    }
}
