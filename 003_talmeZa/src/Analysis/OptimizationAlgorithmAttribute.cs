using System;

namespace talmeZa.Analysis
{
    /// <summary>
    /// OptimizationAlgorithm implementors must 
    /// supply the following attribute.<br/><br/>
    /// The name is what the user sees when selecting
    /// the Optimization component to use.<br/><br/>
    /// If you don't have a name, don't provide an attribute.
    /// </summary>
    /// <example>
    /// [OptimizationAlgorithm("Brute Force Optimization")]<br/>
    /// public class BruteForceOptimization : OptimizationAlgorithmBase<br/>
    /// {<br/>
    ///     ...<br/>
    /// }
    /// </example>
    /// <seealso cref="AnalysisTechniqueAttribute"/>
    [Serializable, AttributeUsage(AttributeTargets.Class)]
    public class OptimizationAlgorithmAttribute : AnalysisTechniqueAttribute
    {
        /// <summary>
        /// OptimizationAlgorithm implementors must 
        /// supply the following attribute.<br/><br/>
        /// The name is what the user sees when selecting
        /// the Optimization component to use.<br/><br/>
        /// If you don't have a name, don't provide an attribute.
        /// </summary>
        /// <example>
        /// [OptimizationAlgorithm("Brute Force Optimization")]<br/>
        /// public class BruteForceOptimization : OptimizationAlgorithmBase<br/>
        /// {<br/>
        ///     ...<br/>
        /// }
        /// </example>
        public OptimizationAlgorithmAttribute(string name) : base(name, "OptimizationAlgorithm")
        { }
    }
}
