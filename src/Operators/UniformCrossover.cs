#region Using Directives

using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Represents an implementation for the uniform crossing algorithm.
    /// </summary>
    /// <remarks>
    /// This type is very versatile, since crossing is determined
    /// randomly for every position in the genomes,
    /// just like flipping a coin.
    /// </remarks>
    public class UniformCrossover<TGene> : BaseCrossoverOperator<TGene>
    {
        /// <summary>
        /// Checks if crossover should happen here
        /// </summary>
        protected override bool ShouldSwitch(int pos)
        {
            // Position is ignored; each gene toggles the parent mapping with a coin flip, so runs
            // of swapped genes vary in length.
            return GeneticRandomGenerator.Default.NextBool();
        }
    }
}
