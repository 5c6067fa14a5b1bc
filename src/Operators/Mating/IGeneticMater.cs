using System.Collections.Generic;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Mating
{
    /// <summary>
    /// Represents a mater of elements.  The most common implementation is a pair mater (cardinality at 2).
    /// </summary>
    /// <typeparam name="TGenome">The type of genome that is mating.</typeparam>
    /// <typeparam name="TGene">The type of genes contained in <typeparamref name="TGenome" />.</typeparam>
    public interface IGeneticMater<TGenome, TGene> 
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Gets the count of elements that are produced by each mater.
        /// </summary>
        int Cardinality { get; }

        /// <summary>
        /// Mates the elements in a set of <typeparamref name="TGenome" /> instances..
        /// </summary>
        /// <param name="genomes">Genomes to mate.</param>
        IEnumerable<TGenome[]> Mate(IEnumerable<TGenome> genomes);
    }
}
