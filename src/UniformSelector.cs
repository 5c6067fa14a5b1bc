#region Using Directives

using System;
using System.Collections.Generic;

using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms
{
    /// <summary>
    /// Implements a simple selector.
    /// </summary>
    /// <remarks>
    /// Chooses <see cref="IGenome"/>s randomly, indipendently
    /// from their fitness.
    /// </remarks>
    public class UniformSelector<TGene> : IGeneticSelector<TGene>
	{
		#region IGeneticSelector Members

        public IEnumerable<IGenome<TGene>> SelectGenomes(
            IPopulation<TGene> population, int count)
        {
            // Lazy and with replacement, so a genome can be selected several times.
            for (int i = 0; i < count; i++)
            {
                // Select Seeds (parents) for sires
                int r1 = GeneticRandomGenerator.Default.Next(population.Count);

                yield return population[r1];
            }
        }

        #endregion

    }
}
