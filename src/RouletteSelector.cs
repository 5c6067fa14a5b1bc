#region Using Directives

using System;
using System.Collections.Generic;

using GeneticAlgorithms;
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms
{
    /// <summary>
    /// Implements the classic roulette selection.
    /// </summary>
    /// <remarks>
    /// The roulette selection chooses <see cref="IGenome"/>s
    /// indipendently from another, whereas the probability for
    /// a <see cref="IGenome"/> to be choosen is proportional
    /// to its fitness.
    /// </remarks>
    /// <code>
    /// ROULETTE-SELECTION(p: population size)
    /// P          &lt;- population
    /// SUM        &lt;- SUM[i=1,i&lt;=p](P.fitness)
    /// 
    /// FOR I      &lt;- 1 TO p DO
    ///     IF GenerateRandomDouble() &lt; i/SUM THEN
    ///         OUTPUT i
    ///     END IF
    /// END FOR
    /// </code>
	public class RouletteSelector<TGene> : IGeneticSelector<TGene>
	{
		#region IGeneticSelector Members

        /// <summary>
        /// Fitness values must be non-null and should be non-negative; a negative one makes the
        /// running totals non-monotonic and breaks the binary search.
        /// </summary>
        public IEnumerable<IGenome<TGene>> SelectGenomes(IPopulation<TGene> population, int count)
        {
            // Sum of fitnesses.
            double total = 0.0;

            // Create array with all genomes li-ni
            // where the Sum of lis = lm and 
            // lm - l1 = n1, lm - l2 + l1 = n2, ...
            // thus the roulette algorithm can be used.
            double[] genomesBottom = new double[population.Count];

            for (int i = 0; i < population.Count; i++)
            {
                total += population[i].Fitness.Value;
                // Cumulative totals: fitnesses 2, 3, 5 give 2, 5, 10, so a draw in [0,10) picks
                // each genome with odds 2:3:5.
                genomesBottom[i] = total;
            }

            // Create new containter for selected genomes
            List<IGenome<TGene>> selection = new List<IGenome<TGene>>(population.Count);

            // "Roulette" count times
            for (int i = 0; i < count; i++)
            {
                // Generate a pseudo random number
                // and find the corresponding genome
                double d = GeneticRandomGenerator.Default.NextDouble() * total;

                int x = Array.BinarySearch<double>(genomesBottom, 0, population.Count,d);
                
                // A miss returns the complement of the first larger total, which is the genome
                // whose slice contains d; an exact hit lands on the earlier boundary.
                if (x < 0)
                    x = ~x;

                selection.Add(population[x]);
            }

            return selection;
        }

        #endregion
    }
}
