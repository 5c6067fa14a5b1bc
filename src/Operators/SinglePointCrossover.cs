#region Using Directives

using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Realizes a single-point crossover.
    /// </summary>
    /// <remarks>
    /// Randomly determines a position. Crossing than swicthes on this
    /// position over the whole length of the genomes.
    /// </remarks>
    public class SinglePointCrossover<TGene> : BaseCrossoverOperator<TGene>
    {
        private int cutPoint;

        /// <summary>
        /// Checks if crossover should happen here
        /// </summary>
        protected override bool ShouldSwitch(int pos)
        {
            // A cut at position 0 swaps both children's parents entirely, giving plain copies.
            return pos == cutPoint;
        }

        /// <summary>
        /// Chooses a <see cref="cutPoint"/>.
        /// </summary>
        protected override void Init(int max)
        {
            cutPoint = GeneticRandomGenerator.Default.Next(max);
        }
    }
}
