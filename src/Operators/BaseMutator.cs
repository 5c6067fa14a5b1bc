#region Using Directives

using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Default implemntation of a genetic mutator.
    /// </summary>
    /// <remarks>
    /// After being <see cref="IGeneticAlgorithm{TGene}.Initialize"/>d, the
    /// genetic algorithm creates genomes by merging parental genes. This
    /// genetic mutator randomily <see cref="IGeneticInitializer{TGene}.InitializeGene"/>s
    /// genomes with probability <see cref="MutationProbability"/>
    /// </remarks>
    public abstract class BaseMutator<TGene> : IGeneticMutator<TGene>
    {
        /// <summary>
        /// Passed straight to NextBool for every gene; no range check is made here.
        /// </summary>
        private double mutationProb;
        /// <summary>
        /// Mutates the gene at the given position.
        /// </summary>
        protected abstract void MutateGene(IGenome<TGene> genome, int position);

        /// <summary>
        /// Gets/sets the mutation probability.
        /// </summary>
        public double MutationProbability
        {
            get
            {
                return mutationProb;
            }
            set
            {
                mutationProb = value;
            }
        }

        /// <summary>
        /// Mutates genes in the given <paramref name="genome"/> with
        /// probability <see cref="MutationProbability"/>.
        /// </summary>
        public void Mutate(IGenome<TGene> genome)
        {
            TraceHelper.WriteLine("Applying mutation to genome: {0}", genome);

            // Each position is tested on its own, so the number of mutated genes per call can
            // range from zero to the full length; with probability 0.01 and length 100 about one
            // gene changes on average.
            for (int i = 0; i < genome.Length; i++)
            {
                if (GeneticRandomGenerator.Default.NextBool(mutationProb))
                {
                    // The old value is captured before mutation so the trace can show the change.
                    var oldValue = genome[i];

                    MutateGene(genome, i);

                    TraceHelper.WriteLine("Changing gene {0} from {1} to {2}", i, oldValue, genome[i]);
                }
            }
        }
    }
}
