/*
 * Contract for randomly changing a genome's genes at a set probability.
 */
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Mutation
{
    public interface IGeneticMutator<TGene>
    {
        double MutationProbability { get; set; }

        void Mutate(IGenome<TGene> genome);
    }
}
