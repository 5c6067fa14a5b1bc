/*
 * Declares the operator contracts of a generation step: scoring a genome, picking a count of
 * genomes from a population, grouping picks into parent arrays, and crossing parents into
 * children.
 */
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Populations;
using System.Collections.Generic;

namespace GeneticAlgorithms
{
    public interface IGeneticAlgorithm<TGene> : IGeneticAlgorithm
    {
        IPopulation<TGene> Population { get; }
    }

    public interface IFitnessProvider<TGene>
    {
        double CalcFitness(IGenome<TGene> genome);
    }

    public interface IGeneticSelector<TGene>
    {
        IEnumerable<IGenome<TGene>> SelectGenomes(IPopulation<TGene> population, int count);
    }

    public interface IGeneticMater<TGene>
    {
        int Cardinality { get; }

        IEnumerable<IGenome<TGene>[]> Mate(IEnumerable<IGenome<TGene>> genomes);
    }

    public interface IGeneticCrossover<TGene>
    {
        int Cardinality { get; }

        /// <summary>
        /// Returns nothing, so results go into the caller-supplied children array.
        /// </summary>
        void Cross(IGenome<TGene>[] parents, IGenome<TGene>[] children);
    }
}
