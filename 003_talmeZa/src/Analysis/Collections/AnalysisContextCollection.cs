/*
 * A List of AnalysisContext whose constructors copy the items of an array or another collection; a
 * null argument makes AddRange throw.
 */
using System.Collections.Generic;

namespace talmeZa.Analysis.Collections
{
	public class AnalysisContextCollection : List<AnalysisContext>
	{
        public AnalysisContextCollection()
        { 
        }
        
        public AnalysisContextCollection(AnalysisContext[] items) 
        {
            AddRange(items);
        }

        public AnalysisContextCollection(AnalysisContextCollection items)
        {
            AddRange(items);
        }
    }
}
