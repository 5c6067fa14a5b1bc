using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Operators.Fitness;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Operators.Selection;
using GeneticAlgorithms.Operators.Crossover;
using GeneticAlgorithms.Genomes;
using System.ComponentModel;
using GeneticAlgorithms.Operators.Mating;

namespace GeneticAlgorithms
{
    /// <summary>
    /// Non-generic view of a G.A., so it can be used without knowing its genome type.
    /// </summary>
    public interface IGeneticAlgorithm
    {
        /// <summary>
        /// Gets or sets this G.A. configuration.
        /// </summary>
        IGAConfiguration Configuration { get; set; }

        /// <summary>
        /// Gets the current status of this G.A.
        /// </summary>
        IGAStatus Status { get; }

        /// <summary>
        /// Initializes the population.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Runs one evolution step manually.  For that, it evolves the entire population.
        /// </summary>
        void DoStep();

        /// <summary>
        /// Starts evolving, but stops in specified conditions.
        /// This method is the same as loop so only call this method by itself.
        /// If you manually control the evolution process use <see cref="DoStep()" /> instead.
        /// </summary>
        void Evolve();

        /// <summary>
        /// Occurs when the current step is finished.  They cancel property decides whether the G.A should stop
        /// or continue evolving after this event.
        /// </summary>
        event CancelEventHandler Stepped;

        /// <summary>
        /// Retrieves the best genome in the population.
        /// </summary>
        IGenomeBase GetBest();
    }

    /// <summary>
    /// Adds typed access to the population.
    /// </summary>
    public interface IGeneticAlgorithm<TGenome, TGene> : IGeneticAlgorithm
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Gets the population.
        /// </summary>
        IPopulation<TGenome, TGene> Population { get; }
    }
}
