using System;
using System.Collections.Generic;
using System.Linq;
using GeneticAlgorithms.Tools;
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Selection
{
    /// <summary>
    /// Implements selection routine of genomes where the probability of selection is proportional to each
    /// genome's fitness.
    /// </summary>
    public class RouletteSelector<TGenome, TGene> : IGeneticSelector<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        #region IGeneticSelector<TGenome,TGene> Members

        /// <summary>
        /// Fitness-proportional selection with replacement: a genome can be picked more than once.
        /// Fitness values must be set and non-negative, or the running sums stop rising and the
        /// search goes wrong.
        /// </summary>
        public IEnumerable<TGenome> SelectGenomes(GeneticAlgorithms.Populations.IPopulation<TGenome, TGene> population, int selectCount)
        {
            double[] weights = new double[population.Count];
            List<TGenome> returnedGenomes = new List<TGenome>(population.Count);

            // weights holds running sums, e.g. fitness 2, 3, 5 gives 2, 5, 10; a spin in [0,10)
            // lands in slot 0 below 2, slot 1 below 5, and slot 2 otherwise.
            double fitnessSum = 0;
            for (int i = 0; i < population.Count; i++)
            {
                fitnessSum += population[i].Fitness.Value;
                weights[i] = fitnessSum;
            }

            for (int i = 0; i < selectCount; i++)
            {
                // NextDouble is below 1, so spin stays below fitnessSum and the complemented index
                // stays inside the population.
                double spin = GeneticRandomGenerator.Default.NextDouble() * fitnessSum;
                int index = Array.BinarySearch(weights, 0, population.Count, spin);

                //Binary Search returns the bitwise complement of the index of the next larger
                //element if the value is not found; complementing it again gives the position
                //of the slot the spin falls into.
                if (index < 0)
                {
                    index = ~index;
                }

                returnedGenomes.Add(population[index]);
            }

            return returnedGenomes;
        }

        #endregion
    }
}
