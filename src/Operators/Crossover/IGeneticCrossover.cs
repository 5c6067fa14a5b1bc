using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Crossover
{
    /// <summary>
    /// Represents a crossover operator that is applied to a pair of genomes
    /// </summary>
    /// <typeparam name="TGene">Types that are contained in the actual computer encoded version of the solution.</typeparam>
    public interface IGeneticCrossover<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Number of parents a crossover takes.
        /// </summary>
        int Cardinality { get; }

        void Cross(TGenome[] parents, TGenome[] children);
    }
}
