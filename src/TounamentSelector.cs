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
    /// Implements the classic tounament selection method.
    /// </summary>
	/// <remarks>
	/// The selection works by randomly choosing two <see cref="IGenome"/>s
    /// from the <see cref="IPopulation"/>. Then the fitter one is taken.
    /// This is been repeated until a sufficent set of fit <see cref="IGenome"/>s
    /// is acquired.
	/// </remarks>
    /// <code>
    /// ----------
    /// TOURNAMENT-SELECTION(P: population; p: size of population)
    /// FOR I &lt;- 1 TO p DO
    ///     RANDOM-GENOME1 &lt;- GENERATE RANDOM NUMBER&lt;p
    ///     RANDOM-GENOME2 &lt;- GENERATE RANDOM NUMBER&lt;p
    /// 
    ///     IF FITTEST(P[RANDOM-GENOME1]) THEN
    ///         OUTPUT RANDOM-GENOME1
    ///     ELSE
    ///         OUTPUT RANDOM-GENOME2
    ///     END IF
    /// END FOR
	/// ----------
    /// </code>
    public class TounamentSelector<TGene> : IGeneticSelector<TGene>
	{
		#region IGeneticSelector Members

        public IEnumerable<IGenome<TGene>> SelectGenomes(IPopulation<TGene> population, int count)
        {
            // Lazy: genomes are drawn only as the caller enumerates, so enumerating twice gives a
            // different selection.
            for (int i = 0; i < count; i++)
            {
				int r1 = GeneticRandomGenerator.Default.Next(population.Count);
				int r2 = GeneticRandomGenerator.Default.Next(population.Count);

                // Compare the two
                if (r1 != r2 && population[r2].Fitness > population[r1].Fitness)
                    r1 = r2;

                yield return population[r1];
            }
        }

        #endregion
    }
}
