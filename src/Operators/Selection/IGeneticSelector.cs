using System.Collections.Generic;
using System.Linq;
using GeneticAlgorithms.Populations; 
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Selection
{
    /// <summary>
    /// Represents a genetic algorithm selection routine responsible for getting a subset of a population
    /// of genomes and returning a subset.
    /// </summary>
    public interface IGeneticSelector<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Selects the specified number of genomes from a population.
        /// </summary>
        /// <param name="population">Set of genomes from where to select.</param>
        /// <param name="selectCount">Count of genomes to select.</param>
        IEnumerable<TGenome> SelectGenomes(IPopulation<TGenome, TGene> population, int selectCount);
    }
}
