using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators.Crossover
{
    /// <summary>
    ///  Represents a uniform crossover operator, where random cut points are chosen per gene and the number
    ///  of cut points defines with which genome to read onwards.
    /// </summary>
    public class UniformCrossover<TGenome, TGene> : BaseCrossoverOperator<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Called per gene; each switch has a 50% chance, so the number of cuts varies from one
        /// crossover to the next.
        /// </summary>
        protected override bool ShouldSwitch(int currentPos)
        {
            return GeneticRandomGenerator.Default.NextBool();
        }
    }
}
