using System;
using System.ComponentModel;

namespace GeneticAlgorithms
{
    /// <summary>
    /// Stop settings a G.A. reads; a null value turns that check off.
    /// </summary>
    public interface IGAConfiguration
    {
        #region Stop conditions

        /// <summary>
        /// Gets or sets the maximum generation number for G.A. evolution 
        /// (a stop-condition is fulfilled if <see cref="IGAStatus.Generation" /> is greater).
        /// </summary>
        [Category("Stop conditions")]
        int? MaxGenerations { get; set; }

        /// <summary>
        /// Gets or sets the desired fitness value for G.A. evolution 
        /// (a stop-condition is fulfilled if <see cref="IGAStatus.BestFitness" /> is lower).
        /// </summary>
        [Category("Stop conditions")]
        double? DesiredFitness { get; set; }

        /// <summary>
        /// Gets or sets the maximum time allowed for G.A. evolution 
        /// (a stop-condition is fulfilled if the time the G.A. spends evolving is greater than during evolution...).
        /// This value will be set when a (new) G.A. is created based on the configuration.
        /// Time is in either milliseconds or a <see cref="TimeSpan" /> based value (property definition dependent).
        /// </summary>
        [Category("Stop conditions")]
        long? MaxMilliseconds { get; set; }

        /// <summary>
        /// Gets or sets the ming generation variance for G.A. evolution 
        /// A stop-condition is fulfilled if the difference between
        /// fitness averages of two consecutive generations is lower then this value
        /// </summary>
        [Category("Stop conditions")]
        double? MinGenerationVariance { get; set; }

        #endregion

        #region Calculations

        /// <summary>
        /// Gets/sets the configuration to decide whether or not to calculate variance.
        /// </summary>
        [Category("Calculations")]
        bool CalculateVariance { get; set; }

        #endregion
    }
}
