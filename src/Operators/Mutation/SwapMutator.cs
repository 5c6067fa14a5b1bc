/*
 * Mutates by swapping the chosen gene with one at a random position; if the same position is
 * drawn, nothing changes.
 */
using System.Linq;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators.Mutation
{
    public class SwapMutator<TGene> : BaseMutator<TGene>
    {
        private static void Swap(IGenome<TGene> genome, int i, int j)
        {
            if (i != j)
            {
                TGene oldValue = genome[i];
                genome[i] = genome[j];
                genome[j] = oldValue;
            }
        }

        protected override void  MutateGene(IGenome<TGene> genome, int position)
        {
            int newPosition = GeneticRandomGenerator.Default.Next(genome.Length);
            TGene oldValue = genome[newPosition];
            Swap(genome, position, newPosition);
            // Read after the swap, so it reports the value moved into newPosition; Write without a
            // newline lets the caller's trace line finish the message.
            TraceHelper.Write("Changing gene {0} from {1} to {2} and ", newPosition, oldValue, genome[newPosition]);
        }
    }
}
