/*
 * Picks genomes at random with replacement: each of the selectCount rounds asks the shared
 * generator for an index bounded by the population count, so one genome can come back several
 * times.
 */
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Selection
{
    public class UniformSelector<TGenome, TGene> : IGeneticSelector<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        #region IGeneticSelector<TGenome,TGene> Members

        public IEnumerable<TGenome> SelectGenomes(IPopulation<TGenome, TGene> population, int selectCount)
        {
            for (int i = 0; i < selectCount; i++)
            {
                var index = GeneticRandomGenerator.Default.Next(population.Count);
                // Picks happen lazily, only as the caller enumerates.
                yield return population[index];
            }
        }
        #endregion
    }

}
