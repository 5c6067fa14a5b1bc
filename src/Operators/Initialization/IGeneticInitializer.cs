/*
 * Contract for filling a whole genome, or one position, with gene values.
 */
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Initialization
{
    public interface IGeneticInitializer<TGene>
    {
        void Initialize(IGenome<TGene> genome);

        void InitializeGene(IGenome<TGene> genome, int genePosition);
    }
}
