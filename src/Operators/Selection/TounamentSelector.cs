/*
 * Selects genomes lazily by binary tournament with replacement: each pick compares two random
 * members and yields the fitter, so one genome can be returned many times and each enumeration
 * draws afresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators.Selection
{
    /// <summary>
    /// Implements an <see cref="IGeneticSelector{TGenome,TGene}" /> with the tournament method.
    /// </summary>
    public class TounamentSelector<TGenome, TGene> : IGeneticSelector<TGenome, TGene>
        where TGenome : GeneticAlgorithms.Genomes.IGenome<TGene>
    {
        #region IGeneticSelector<TGenome,TGene> Members

        public IEnumerable<TGenome> SelectGenomes(IPopulation<TGenome, TGene> population, int selectCount)
        {
            for (int i = 0; i < selectCount; i++)
            {
                int firstPos = GeneticRandomGenerator.Default.Next(population.Count);
                int secondPos = GeneticRandomGenerator.Default.Next(population.Count);

                if (firstPos != secondPos)
                {
                    // The lifted comparison on nullable Fitness is false when either side is null,
                    // so ties and null-fitness challengers keep the first pick; e.g. fitness 3
                    // against 5 yields the 5.
                    if (population[secondPos].Fitness > population[firstPos].Fitness)
                    {
                        firstPos = secondPos;
                    }
                }

                yield return population[firstPos];
            }
        }

        #endregion
    }
}
