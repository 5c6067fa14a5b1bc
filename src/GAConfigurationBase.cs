using System;
using System.ComponentModel;

namespace GeneticAlgorithms
{
    /// <summary>
    /// Holds the stop conditions and calculation switches a G.A. is built from; a null stop
    /// condition means that check is left out.
    /// </summary>
    public class GAConfigurationBase : IGAConfiguration
    {
        /// <summary>Defines the default value for DesiredFitness.</summary>
        private static readonly double? DefaultDesiredFitness = null;

        /// <summary>Defines the default value for MaxGenerations.</summary>
        private static readonly int? DefaultMaxGenerations = 1000;

        /// <summary>Defines the default value for MaxMilliseconds.</summary>
        private static readonly int? DefaultMaxMilliseconds = 3000;

        /// <summary>Defines the default value for CalculateVariance.</summary>
        private static readonly bool DefaultCalculateVariance = false;

        /// <summary>Defines the default value for MinGenerationVariance.</summary>
        private static readonly double? DefaultMinGenerationVariance = null;

        #region IGAConfiguration implementation

        #region Stop conditions

        /// <summary>
        /// Gets or sets the maximum generation number for G.A. evolution 
        /// (a stop-condition is fulfilled if <see cref="IGAStatus.Generation" /> is greater).
        /// </summary>
        [Category("Stop Conditions")]
        [Description("Determines the maxValue number of generations allowed.")]
        public int? MaxGenerations { get; set; }

        /// <summary>
        /// Gets or sets the desired fitness value for G.A. evolution 
        /// (a stop-condition is fulfilled if <see cref="IGAStatus.BestFitness" /> is lower).
        /// </summary>
        [Category("Stop Conditions")]
        [Description("The (best) fitness value to be reached.")]
        public double? DesiredFitness { get; set; }

        /// <summary>
        /// Gets or sets the maximum time allowed for G.A. evolution 
        /// (a stop-condition is fulfilled if the time the G.A. spends evolving is greater than during evolution...).
        /// This value will be set when a (new) G.A. is created based on the configuration.
        /// Time is in either milliseconds or a <see cref="TimeSpan" /> based value (property definition dependent).
        /// </summary>
        [Category("Stop Conditions")]
        [Description("Determines the maximum time allowed for evolution.")]
        public long? MaxMilliseconds { get; set; }

        #endregion

        #region Calculations

        /// <summary>
        /// Gets/sets the configuration to decide whether or not to calculate variance.
        /// </summary>
        [Category("Calculations")]
        [Description("Determines whether the GA should calculate variance among genomes.")]
        public bool CalculateVariance { get; set; }

        /// <summary>
        /// Gets or sets the ming generation variance for G.A. evolution 
        /// A stop-condition is fulfilled if the difference between
        /// fitness averages of two consecutive generations is lower then this value
        /// </summary>
        [Category("Calculations")]
        [Description("Indicates the minimum generational variance to continue evolution.")]
        public double? MinGenerationVariance { get; set; }

        #endregion
 
        #endregion

        #region Constructors and Instance

        /// <summary>
        /// Shared default built from the Default* fields: 1000 generations, 3000 ms, no target
        /// fitness and no variance limit. The parameterless constructor does not use these values,
        /// so a plain new instance has every stop condition null.
        /// </summary>
        private static GAConfigurationBase defaultInstance = new GAConfigurationBase(
            DefaultDesiredFitness,
            DefaultMaxGenerations,
            DefaultMaxMilliseconds,
            DefaultCalculateVariance,
            DefaultMinGenerationVariance);

        /// <summary>
        /// Creates a new instance of <see cref="GAConfigurationBase" /> 
        /// with the default values.
        /// </summary>
        public GAConfigurationBase()
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="GAConfigurationBase" /> using the desired fitness value as 
        /// the stop criteria.
        /// </summary>
        /// <param name="desiredFitness"></param>
        public GAConfigurationBase(double desiredFitness)
            : this(desiredFitness, null, null, false, null)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="GAConfigurationBase" /> using the maximum generation as 
        /// the stop criteria.
        /// </summary>
        /// <param name="maxGenerations">Defines the maximum number of generations a GA will evolve.</param>
        public GAConfigurationBase(int maxGenerations)
            : this(null, maxGenerations, null, false, null)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="GAConfigurationBase" /> 
        /// with all the values specified in the parameters.
        /// </summary>
        /// <param name="desiredFitness">Defines the desired fitness - a stop condition.</param>
        /// <param name="maxGenerations">Defines the maximum number of generations a GA will evolve.</param>
        /// <param name="maxMilliseconds">Defines the maximum time (in milliseconds) a GA will evolve.</param>
        /// <param name="calculateVariance">Determines whether the GA will calculate variance among population genomes.</param>
        /// <param name="minGenerationVariance">Defines the minimum generation variance to allow the GA to continue evolution.</param>
        public GAConfigurationBase(double? desiredFitness, int? maxGenerations, int? maxMilliseconds, bool calculateVariance, double? minGenerationVariance)
        {
            // Every stop condition is assigned as given, so the single-criterion constructors
            // clear all the others.
            this.DesiredFitness = desiredFitness;
            this.MaxGenerations = maxGenerations;
            this.MaxMilliseconds = maxMilliseconds;
            this.CalculateVariance = calculateVariance;
            this.MinGenerationVariance = minGenerationVariance;
        }

        /// <summary>
        /// Gets the default instance.
        /// </summary>
        public static GAConfigurationBase Default
        {
            // The same object is returned every time, and its setters are public, so changing it
            // changes the default for all callers.
            get { return defaultInstance; }
        }

        #endregion
    }
}
