using System;
using System.Linq;

namespace GeneticAlgorithms
{
    /// <summary>
    /// Defines the properties for a StatusControl.
    /// </summary>
    public interface IGAStatus
    {
        #region Other Properties

        /// <summary>
        /// Gets the best fitness in the curret generation.
        /// </summary>
        double BestFitness { get; set; }

        /// <summary>
        /// Gets the average fitness value of the population (current generation).
        /// </summary>
        double AverageFitness { get; set; }

        /// <summary>
        /// Gets the population size.
        /// </summary>
        int PopSize { get; set; }

        /// <summary>
        /// Gets the variance across all generations.
        /// </summary>
        double Variance { get; set; }

        /// <summary>
        /// Gets the variance of the current generation.  
        /// The value is null if the property <see cref="IGAConfiguration.CalculateVariance" /> is false.
        /// </summary>
        double? GenerationVariance { get; set; }

        /// <summary>
        /// Gets the diversity index of the current population - from 0 to 1 (1 is best diversity).
        /// Diversity is the average number of comparization (for each parent's gene) where the parent is not equal to
        /// the other's genes (i.e., the same position is has a different gene).  This is a number between 0 and 1
        /// where 1 indicates maximum diversity (i.e., no gene values are has the same position in all genomes - 
        /// its not a very good one)
        /// </summary>
        double Diversity { get; set; }

        /// <summary>
        /// Gets the <see cref="GARunStatus" /> of the current population of the G.A.
        /// </summary>
        GARunStatus RunStatus { get; set; }
        
        /// <summary>
        /// The generation (of the current status)
        /// </summary>
        int Generation { get; set; }

        /// <summary>
        /// Gets elapsed time since the evolution start (of the current G.A.).
        /// </summary>
        TimeSpan ElapsedTime { get; set; }

        #endregion
    }
}
