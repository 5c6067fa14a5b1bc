using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Fitness;
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Tools;
using System;
using System.ComponentModel;

namespace GeneticAlgorithms
{
    /// <summary>
    /// Encapsulates the execution of genetic algorithms
    /// </summary>
    /// <typeparam name="TGenome">The type of genomes</typeparam>
    /// <typeparam name="TGene">The type of genes</typeparam>
    public class GeneticAlgorithm<TGenome, TGene> : IGeneticAlgorithm<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneticAlgorithm&lt;TGenome, TGene&gt;"/> class.
        /// </summary>
        /// <param name="population">The population.</param>
        public GeneticAlgorithm(IPopulation<TGenome, TGene> population)
            : this(population, GAConfigurationBase.Default)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneticAlgorithm&lt;TGenome, TGene&gt;"/> class.
        /// </summary>
        /// <param name="population">The population.</param>
        /// <param name="configuration">The configuration.</param>
        public GeneticAlgorithm(IPopulation<TGenome, TGene> population, IGAConfiguration configuration)
        {
            Population = population;
            Configuration = configuration;
            Status = new GAStatus();
            // Initialize runs here, so the population is randomised and scored as soon as the
            // algorithm is built.
            Initialize();
        }

        private DateTime? startTime;

        /// <summary>
        /// Gets the best genome of the model.
        /// </summary>
        /// <returns></returns>
        public IGenomeBase GetBest()
        {
            return Population.GetBest();
        }

        /// <summary>
        /// Gets the population.
        /// </summary>
        /// <value>The population.</value>
        public IPopulation<TGenome, TGene> Population { get; private set; }

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        public IGAConfiguration Configuration { get; set; }


        /// <summary>
        /// Gets the current status of the execution
        /// </summary>
        public IGAStatus Status { get; private set; }

        #region IGeneticAlgorithm<TGenome,TGene> Members

        /// <summary>
        /// Initializes the algorithm.
        /// </summary>
        public void Initialize()
        {
            Population.Initialize();
            UpdateStatus();
            Status.RunStatus = GARunStatus.Initialized;
        }

        /// <summary>
        /// Executes one step of the algorithm.
        /// </summary>
        public void DoStep()
        {
            // The Stepped cancel result is ignored for a single step.
            ExecuteStep();
            Status.RunStatus = GARunStatus.Stepped;
        }

        bool ExecuteStep()
        {
            Population.DoStep();

            UpdateStatus();

            // Returns false when a Stepped handler sets Cancel.
            return DoStepped();
        }
        /// <summary>
        /// Executes until stop condition is met.
        /// </summary>
        public void Evolve()
        {
            bool cancel = false;
            // startTime is set only while Evolve runs, so ElapsedTime and the time limit apply
            // only then.
            startTime = DateTime.Now;
            Status.RunStatus = GARunStatus.Running;
            while (!CheckStop())
            {
                if (!ExecuteStep())
                {
                    cancel = true;
                    break;
                }
            }


            Status.RunStatus = GARunStatus.Stopped;
            // On a normal stop, handlers get one more Stepped event after RunStatus becomes
            // Stopped. On cancel, that event is skipped.
            if (!cancel)
            {
                DoStepped();
            }
            startTime = null;
        }

        /// <summary>
        /// Occurs when [stepped].
        /// </summary>
        public event CancelEventHandler Stepped;

        protected virtual void UpdateStatus()
        {
            Population.UpdateStats();
            Status.Generation = this.Population.Generations;
            // The population statistics must already be computed, or Value throws on null.
            Status.AverageFitness = this.Population.AverageFitness.Value;
            Status.BestFitness = this.Population.BestFitness;
            Status.Variance = this.Population.Variance.Value;
            Status.PopSize = this.Population.Count;
            Status.GenerationVariance = Population.GenerationVariance;
            Status.Diversity = DiversityCalculator.Calculate<TGenome, TGene>(Population);
            if (startTime != null)
            {
                Status.ElapsedTime = DateTime.Now - startTime.Value;
            }

        }

        #endregion

        /// <summary>
        /// Checks the stop.
        /// </summary>
        /// <returns></returns>
        protected virtual bool CheckStop()
        {
            // The checks run in order: target fitness, generation count, time limit, then
            // convergence of the recent averages. The first match stops the run.
            if (Configuration.DesiredFitness <= Status.BestFitness)
                return true;

            if (Configuration.MaxGenerations <= Status.Generation)
                return true;

            if (Configuration.MaxMilliseconds.HasValue && startTime != null
                && (DateTime.Now - startTime.Value).TotalMilliseconds >= Configuration.MaxMilliseconds.Value)
                return true;

            // Both values must be set for the convergence check to apply.
            if (Configuration.MinGenerationVariance != null &&
                Status.GenerationVariance != null &&
                Status.GenerationVariance < Configuration.MinGenerationVariance)
                return true;

            return false;
        }

        private bool DoStepped()
        {
            // Returns true when there are no handlers, so evolution carries on. The handlers are
            // read once, so an unsubscribe on another thread cannot leave a null to call.
            var handler = Stepped;
            if (handler != null)
            {
                var e = new CancelEventArgs(false);
                handler(this, e);
                return !e.Cancel;
            }
            return true;
        }
    }

    /// <summary>
    /// Encapsulates the execution of a binary genetic algorithm
    /// </summary>
    public class GeneticAlgorithm : GeneticAlgorithm<BinaryGenome, bool>
    {
        public GeneticAlgorithm(int populationSize, int genomeLength, Func<BinaryGenome, double> calculateFitness)
            : this(populationSize, genomeLength, new FitnessLambdaWrapper<BinaryGenome, bool>(calculateFitness))
        { }
        public GeneticAlgorithm(int populationSize, int genomeLength, IFitnessProvider<BinaryGenome, bool> fitnessProvider)
            : this(populationSize, genomeLength, fitnessProvider, GAConfigurationBase.Default)
        { }
        public GeneticAlgorithm(int populationSize, int genomeLength, Func<BinaryGenome, double> calculateFitness, IGAConfiguration configuration)
            : this(populationSize, genomeLength, new FitnessLambdaWrapper<BinaryGenome, bool>(calculateFitness), configuration)
        { }
        public GeneticAlgorithm(int populationSize, int genomeLength, IFitnessProvider<BinaryGenome, bool> fitnessProvider, IGAConfiguration configuration)
            : base(new BinaryPopulation(populationSize, genomeLength, fitnessProvider), configuration)
        { }
    }
}
