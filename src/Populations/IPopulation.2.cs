/*
 * Adds gene-typed members to the untyped population contract: a GetBest hiding the base one, a
 * count, an indexer and enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Populations
{
    public interface IPopulation<TGene> : IPopulation, IEnumerable<IGenome<TGene>>
    {
        new IGenome<TGene> GetBest();

        int Count { get; }

        IGenome<TGene> this[int index] { get; }
    }
}
