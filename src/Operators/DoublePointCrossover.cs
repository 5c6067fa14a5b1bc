#region Using Directives

using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Realizes a form of two-points crossover.
    /// </summary>
    /// <remarks>
    /// Determines two random positions. This operator then realizes a one-point crossover
    /// on each of the positions. Thus it switches twice.
    /// </remarks>
    public class DoublePointCrossover<TGene> : BaseCrossoverOperator<TGene>
    {
        private int cutPoint1, cutPoint2;

        /// <summary>
        /// Defines if crossing should happen at the current position.
        /// </summary>
        protected override bool ShouldSwitch(int pos)
        {
            // If both cut points coincide, it acts as a single-point crossover rather than
            // switching twice.
            return pos == cutPoint1 || pos == cutPoint2;
        }

        /// <summary>
        /// Determines the two random positions.
        /// </summary>
        protected override void Init(int max)
        {
            cutPoint1 = GeneticRandomGenerator.Default.Next(max);
            // The two points are drawn independently and may arrive in either order; order doesn't
            // matter since each only toggles.
            cutPoint2 = GeneticRandomGenerator.Default.Next(max);
        }
    }
}
