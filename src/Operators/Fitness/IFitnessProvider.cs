/*
 * Contract for scoring one genome with a single fitness number.
 */
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Fitness
{
    public interface IFitnessProvider<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        double CalculateFitness(TGenome genome);
    }
}
