/*
 * Mutates a gene by asking an initializer to redraw it, by default a SimpleInitializer picking a
 * random alphabet value, which may equal the old one.
 */
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Initialization;

namespace GeneticAlgorithms.Operators.Mutation
{
    public class FlipMutator<TGene> : BaseMutator<TGene>
    {
        private IGeneticInitializer<TGene> initializer;

        public FlipMutator()
            : this(new SimpleInitializer<TGene>())
        {
        }

        public FlipMutator(IGeneticInitializer<TGene> initializer)
        {
            this.initializer = initializer;
        }

        protected override void MutateGene(IGenome<TGene> genome, int position)
        {
            this.initializer.InitializeGene(genome, position);
        }
    }
}
