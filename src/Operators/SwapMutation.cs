/*
 * Mutates a genome by exchanging the gene at a chosen position with the gene at a random position,
 * so gene values are reordered rather than replaced; BaseMutator.Mutate picks each position and
 * calls MutateGene.
 */
#region Using Directives

using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Interchanges gene in a <see cref="IGenome{TGene}"/>
    /// </summary>
    public class SwapMutation<TGene> : BaseMutator<TGene>
    {
        private static void Swap(IGenome<TGene> genome, int i, int j)
        {
            if (i != j)
            {
                var t = genome[i];
                genome[i] = genome[j];
                genome[j] = t;
            }
        }

        protected override void MutateGene(IGenome<TGene> genome, int position)
        {
            // j can equal position, in which case Swap leaves the genome unchanged.
            int j = GeneticRandomGenerator.Default.Next(genome.Length);
            var oldValue = genome[j];
            
            Swap(genome, position, j);

            TraceHelper.Write("Changing gene {0} from {1} to {2} and ", j, oldValue, genome[j]);
        }
    }
}
