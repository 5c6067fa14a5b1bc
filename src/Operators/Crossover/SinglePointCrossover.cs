using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators.Crossover
{
    /// <summary>
    /// Represents a single point crossover operator where a random position (cut-point) is chosen
    /// at which the parents are switched.
    /// </summary>
    public class SinglePointCrossover<TGenome, TGene> : BaseCrossoverOperator<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        #region GeneticCrossoverBase implementation

        /// <summary>
        /// Set once per cross by Init, so every gene in one crossover uses the same cut.
        /// </summary>
        private int cutPoint;

        protected override bool ShouldSwitch(int currentPos)
        {
            return currentPos == this.cutPoint;
        }

        /// <summary>
        /// The cut falls in 0..maximumIndex-1, so a switch at the last index can never happen.
        /// </summary>
        protected override void Init(int maximumIndex)
        {
            this.cutPoint = GeneticRandomGenerator.Default.Next(maximumIndex);
        }
        #endregion
    }
}
