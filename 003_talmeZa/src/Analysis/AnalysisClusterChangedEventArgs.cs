using System;

namespace talmeZa.Analysis
{
    /// <summary>
    /// Contains the variables to communicate changes in the AnalysisClusterDrawn event
    /// </summary>
    public class AnalysisClusterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Specifies whether the analysis is changed and should be redrawn
        /// </summary>
        public bool Redraw;
       

        /// <summary>
        /// Specifies how amny bars are added to the data series
        /// </summary>
        public int BarsAdded;

        /// <summary>
        /// Specifies the number of bars by which to scroll in a specific direction if you've run the Analysis
        /// </summary>
        public int BarsToScrollWithDirection;

        /// <summary>
        /// Specifies whether you should relayout the scrollbar
        /// </summary>
        public bool UpdateScrollRange;

        
        /// <summary>
        /// Specifies whether any AnalysisTechnique's statuses has been changed
        /// </summary>
        public bool AnalysisTechniqueStateChanged;

        /// <summary>
        /// Constructor for class
        /// </summary>
        /// <param name="redraw">Specifies whether the analysis is changed and should be redrawn</param>
        /// <param name="barsAdded">Specifies how many bars are added to the data series</param>
        /// <param name="updateScrollRange">Specifies whether the scrollbar should be relayouted</param>
        /// <param name="barsToScrollWithDirection">Specifies the number of bars by which to scroll in a specific direction</param>
        /// <param name="analysisTechniquesStatesChanged">Specifies whether any AnalysisTechnique's statuses has been changed</param>
        public AnalysisClusterChangedEventArgs(bool redraw, int barsAdded, bool updateScrollRange, int barsToScrollWithDirection, bool analysisTechniquesStatesChanged)
        {
            // The parameter order differs from the field order: updateScrollRange comes before
            // barsToScrollWithDirection, so callers passing positional arguments must follow the
            // signature, not the field layout. Swapping the two int and bool arguments would not
            // compile, but a wrong bool order would.
            this.Redraw = redraw;
            // BarsAdded is not checked; zero means no bars were added, and the two-argument and
            // one-argument constructors set scrolling to zero and the scroll range flag to false.
            this.BarsAdded = barsAdded;
            // The sign of this value carries the direction to scroll; zero means no scrolling,
            // which the shorter constructors always pass.
            this.BarsToScrollWithDirection = barsToScrollWithDirection;
            this.UpdateScrollRange = updateScrollRange;
            // Only the five-argument and one-argument constructors can set this to true; the
            // four-argument and two-argument forms always pass false.
            this.AnalysisTechniqueStateChanged = analysisTechniquesStatesChanged;
        }

        /// <summary>
        /// Convenience function for creating a new instance of AnalysisClusterDrawnEventArgs when the Analysis Technique's status is unchanged.
        /// </summary>
        /// <param name="redraw">Specifies whether the analysis is changed and should be redrawn</param>
        /// <param name="barsAdded">Specifies how many bars are added to the data series</param>
        /// <param name="updateScrollRange">Specifies whether the scrollbar should be relayouted</param>
        /// <param name="barsToScrollWithDirection">Specifies the number of bars by which to scroll in a specific direction</param>
        public AnalysisClusterChangedEventArgs(bool redraw, int barsAdded, bool updateScrollRange, int barsToScrollWithDirection)
            : this(redraw, barsAdded, updateScrollRange, barsToScrollWithDirection, false)
        {

        }

        /// <summary>
        /// Convenience function for creating a new instance of AnalysisClusterDrawnEventArgs when the Analysis has not been changed.
        /// </summary>
        /// <param name="redraw">Specifies whether the analysis is changed and should be redrawn</param>
        /// <param name="barsAdded">Specifies how many bars are added to the data series</param>
        public AnalysisClusterChangedEventArgs(bool redraw, int barsAdded)
            : this(redraw, barsAdded, false, 0, false )
        {

        }

        /// <summary>
        /// Convenience function to be used as event handler when an analysis techniques status changes.
        /// </summary>
        /// <param name="analysisTechniquesStatesChanged">Indicates whether an analysis techniques status has been changed</param>
        public AnalysisClusterChangedEventArgs(bool analysisTechniquesStatesChanged)
            : this(false, 0, false, 0, analysisTechniquesStatesChanged)
        {
        }
    }
}
