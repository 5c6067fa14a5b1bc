#region Using Directives

using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Initialization;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Implements a simple flip mutation
    /// </summary>
    public class FlipMutator<TGene> : BaseMutator<TGene>
    {
        /// <summary>
        /// Used only to rewrite single genes, never whole genomes.
        /// </summary>
        private IGeneticInitializer<TGene> initializer;

        /// <summary>
        /// Creates a new instance using the <see cref="SimpleInitializer{TGene}"/>.
        /// </summary>
        public FlipMutator()
            : this(new SimpleInitializer<TGene>())
        {
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="initializer"><see cref="IGeneticInitializer{TGene}"/> to use</param>
        public FlipMutator(IGeneticInitializer<TGene> initializer)
        {
            // No null check; a null initializer only fails later, when a gene is first mutated.
            this.initializer = initializer;
        }

        /// <summary>
        /// Uses the <see cref="IGeneticInitializer{TGene}"/> the flip a gene.
        /// </summary>
        protected override void MutateGene(IGenome<TGene> genome, int position)
        {
            // The new value comes from the initializer, so it may equal the old one and the
            // mutation can leave the gene unchanged.
            initializer.InitializeGene(genome, position);
        }
    }
}
