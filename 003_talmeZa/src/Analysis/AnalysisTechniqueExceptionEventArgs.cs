/*
 * Pairs an AnalysisTechnique with an Exception so that both travel together as the arguments of
 * one event.
 */
using System;

namespace talmeZa.Analysis
{
    public class AnalysisTechniqueExceptionEventArgs : EventArgs
    {
        public AnalysisTechnique AnalysisTechnique;
        public Exception Exception;

        /// <summary>
        /// Stores both arguments as given, without null checks, so either field may be null.
        /// </summary>
        public AnalysisTechniqueExceptionEventArgs(AnalysisTechnique analysisTechnique, Exception exception)
        {
            this.AnalysisTechnique = analysisTechnique;
            this.Exception = exception;
        }
    }
}
