using System.Collections.Generic;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Populations
{
    public interface IPopulation
    {
        /// <summary>
        /// Gets the number of generations (step of evolution) this population has.
        /// </summary>
        int Generations { get; }

        /// <summary>
        /// Gets the average fitness of the population.
        /// </summary>
        double? AverageFitness { get; }

        /// <summary>
        /// Gets the best fitness of all genomes in the population.
        /// </summary>
        double BestFitness { get; }

        /// <summary>
        /// Gets the computed variance of the population (only if configured so).
        /// </summary>
        double? Variance { get; }

        /// <summary>
        /// Gets the variance for the current generation.
        /// </summary>
        double? GenerationVariance { get; }

        /// <summary>
        /// Gets or sets the number of genomes that are copied directly to the next population.
        /// </summary>
        int EliteSize { get; set; }

        /// <summary>
        /// Initializes the first population (populated at random).
        /// </summary>
        void Initialize();

        /// <summary>
        /// Performs the next step in evolution.
        /// </summary>
        void DoStep();

        /// <summary>
        /// Sorts the genomes by fitness.
        /// </summary>
        void Sort();

        /// <summary>
        /// Updates the statistics of this population.
        /// </summary>
        void UpdateStats();

        /// <summary>
        /// Untyped best genome; the generic interface hides it with a typed version.
        /// </summary>
        IGenomeBase GetBest();

        int Count { get; }
    }

    /// <summary>
    /// Typed population that can be read by index.
    /// </summary>
    public interface IPopulation<TGenome, TGene> : IPopulation, IEnumerable<TGenome>
        where TGenome : IGenome<TGene>
    {
        TGenome GetBest();

        TGenome this[int index]
        {
            get;
        }
    }
}
