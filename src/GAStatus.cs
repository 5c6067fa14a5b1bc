/*
 * Plain mutable snapshot of a run's statistics with no logic; until set, numbers read zero,
 * GenerationVariance null, ElapsedTime zero and RunStatus Created, the first enum value.
 */
using System;

namespace GeneticAlgorithms
{
    public class GAStatus : IGAStatus
    {
        #region Status Properties

        public double BestFitness { get; set; }

        public double AverageFitness { get; set; }

        public int PopSize { get; set; }

        public double Variance { get; set; }

        public double? GenerationVariance { get; set; }

        public double Diversity { get; set; }

        public GARunStatus RunStatus { get; set; }

        public int Generation { get; set; }

        public TimeSpan ElapsedTime { get; set; }

        #endregion
    }
}
