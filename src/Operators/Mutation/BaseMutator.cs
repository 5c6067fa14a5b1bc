/*
 * Runs mutation as a template: Mutate visits each position and, with MutationProbability chance,
 * hands it to the subclass's MutateGene, tracing the genome and each change.
 */
using System.Linq;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators.Mutation
{
    public abstract class BaseMutator<TGene> : IGeneticMutator<TGene>
    {
        #region IMutation<TGene> Members

        public double MutationProbability
        {
            get;
            set;
        }

        public void Mutate(IGenome<TGene> genome)
        {
            TraceHelper.WriteLine("Applying mutation to genome: {0}", genome);
            for (int pos = 0; pos < genome.Length; pos++)
            {
                // NextBool is true when a draw in [0, 1) is below the probability, so 0 never
                // mutates and 1 mutates every position.
                if (GeneticRandomGenerator.Default.NextBool(MutationProbability))
                {
                    TGene oldValue = genome[pos];
                    MutateGene(genome, pos);
                    TraceHelper.WriteLine("Changing gene {0} from {1} to {2}", pos, oldValue, genome[pos]);
                }
            }
        }

        protected abstract void MutateGene(GeneticAlgorithms.Genomes.IGenome<TGene> genome, int position);

        #endregion
    }
}
