using GeneticAlgorithms.Genomes;
using System;
using System.Collections.Generic;

namespace GeneticAlgorithms.Tools
{
    /// <summary>
    /// Compares genomes by their fitness
    /// </summary>
    public class FitnessComparer : IComparer<IGenomeBase>
    {
        private static FitnessComparer instance = new FitnessComparer();

        /// <summary>
        /// Gets the shared comparer instance.
        /// </summary>
        public static FitnessComparer Default
        {
            get
            {
                return instance;
            }
        }

        #region IComparer<IGenomeBase> Members

        /// <summary>
        /// Only the sign of the difference is returned, which avoids int overflow on large fitness
        /// gaps. Both genomes must have a fitness value.
        /// </summary>
        public int Compare(IGenomeBase x, IGenomeBase y)
        {
            return Math.Sign(x.Fitness.Value - y.Fitness.Value);
        }

        #endregion
    }
}
