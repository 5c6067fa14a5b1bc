#region Using Directives

using System;
using System.ComponentModel;

using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Alphabets;
using GeneticAlgorithms.Operators;
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms
{
    /// <summary>
    /// Represents the genetic algorithsm. 
    /// </summary>
    /// <remarks>
    /// GAs work in two steps. First, parents are chosen. Then, these
    /// parents are used to create new <see cref="IGenome"/>s using the
    /// <see cref="IGeneticCrossover{TGene}"/>. The created genomes are then
    /// merged with the current population (see <see cref="IPopulation{TGene}.DoStep"/>).
    /// After this step is complete, the user may check the status using the
    /// <see cref="Status"/> property. After termination of the algorithm, the <see cref="GetBest"/>
    /// method may be called to return the fittest <see cref="IGenome"/>
	/// </remarks>
	public class GeneticAlgorithm<TGene> : IGeneticAlgorithm<TGene>
	{
        private IPopulation<TGene> population;
        private IGAConfiguration configuration;
        private GAStatus status;
        private DateTime? startTime;

        #region Constructors

        /// <summary>
        /// Creates a new instance. 
        /// </summary>
        /// <param name="population">The population been used.</param>
        /// <remarks>The basic constructor needs a <see cref="IPopulation"/>
        /// that is already configures within.</remarks>
        public GeneticAlgorithm(IPopulation<TGene> population, IGAConfiguration configuration)
        {
            this.population = population;
            this.configuration = configuration;
            this.status = new GAStatus();

            // The constructor initializes the population, so the algorithm is ready to step or
            // evolve right after construction.
            Initialize();
        }
        #endregion

        #region Public Methods

        public IGenomeBase GetBest()
        {
            return population.GetBest();
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets the current population.
        /// </summary>
        public IPopulation<TGene> Population
        {
            get { return population; }
        }

        public IGAConfiguration Configuration
        {
            get
            {
                return configuration; 
            } 
            set
            {
                configuration = value;
            }
        }

        public IGAStatus Status
        {
            get
            {
                return status;
            }
        }

        #endregion
        #region Evolution
        /// <summary>
        /// Initializes the run of the GA by initializing the <see cref="IPopulation"/>.
        /// </summary>
        public void Initialize()
        {
            // Initialize the population
            population.Initialize();

            // Generate stats
            UpdateStatus();

            status.RunStatus = GARunStatus.Initialized;
        }
        #endregion    
        
        #region StepEvolution
        public void DoStep()
        {
            // Cancellation from Stepped handlers is ignored here; a single step always runs to
            // completion.
            ExecuteStep();

            status.RunStatus = GARunStatus.Stepped;
        }
        #endregion
        #region Evolve
		/// <summary>
		/// Starts evolution for the population.
		/// </summary>
		public void Evolve()
        {
            bool cancel = false;

            // The time limit and ElapsedTime are measured only while Evolve runs; startTime is
            // cleared on exit.
            startTime = DateTime.Now;
            status.RunStatus = GARunStatus.Running;

            // Stop conditions are checked before each step, so Evolve may perform no step at all
            // if a condition already holds.
            while (!CheckStop())
            {
                if (!ExecuteStep())
                {
                    cancel = true;
                    break;
                }
            }

            status.RunStatus = GARunStatus.Stopped;

            // When stopping for a limit rather than cancellation, handlers get one final
            // notification, now seeing RunStatus Stopped.
            if (!cancel)
                DoStepped();

            // Cleared so that UpdateStatus after Evolve no longer refreshes ElapsedTime and
            // CheckStop ignores the time limit.
            startTime = null;
        }
       
        private bool ExecuteStep()
        {
            population.DoStep();

            // Generate stats
            UpdateStatus();

            // Handlers run after the status update, so they see the new generation's statistics.
            return DoStepped();
        }
        #endregion
        #region UpdateStatus

        protected virtual void UpdateStatus()
        {
            // Populatiuon stats
            population.UpdateStats();

            // Update generic stats
            status.Generation = population.Generations;
            status.AverageFitness = population.AverageFitness.Value;
            status.BestFitness = population.BestFitness;
            status.Variance = population.Variance.Value;
            status.PopSize = population.Count;
            status.GenerationVariance = population.GenerationVariance;
            status.Diversity = DiversityCalculator.Calculate<IGenome<TGene>, TGene>(population);

            // ElapsedTime is only updated during Evolve.
            if (startTime != null)
                status.ElapsedTime = DateTime.Now - startTime.Value;
        }

        #endregion
        #region CheckStop

        /// <summary>
        /// Sees if the GA has terminated.
        /// </summary>
        /// <returns></returns>
		protected virtual bool CheckStop()
		{
            // Target reached as soon as the best fitness is equal to or above the desired value.
            if (configuration.DesiredFitness != null && configuration.DesiredFitness <= status.BestFitness)
                return true;

            if (configuration.MaxGenerations != null 
                && configuration.MaxGenerations <= population.Generations)
            {
                return true;
            }

            // Checked only between steps, so a run can overshoot the limit by up to one step's
            // duration.
            if (configuration.MaxMilliseconds != null && startTime != null
                && (DateTime.Now - startTime.Value).TotalMilliseconds >= configuration.MaxMilliseconds.Value)
            {
                return true;
            }
            
            // Stalled progress: stops once the spread of recent average fitness values falls below
            // the configured minimum; no check runs while the population hasn't reported one.
            if (configuration.MinGenerationVariance != null
                && population.GenerationVariance != null
                && configuration.MinGenerationVariance > population.GenerationVariance)
            {
                return true;
            }

            return false;
		}

        #endregion

        #region Stepped Event
        private event CancelEventHandler stepped;

        /// <summary>
        /// Happens after each step.
        /// </summary>
        /// <remarks>The algorithm will terminate if <see cref="CancelEventArgs.Cancel"/>
        /// is specified.</remarks>
        public event CancelEventHandler Stepped
        {
            add
            {
                // Locks only guard subscribe and unsubscribe; raising reads the field unlocked.
                lock (this)
                {
                    stepped += value;
                }
            }
            remove
            {
                lock (this)
                {
                    stepped -= value;
                }
            }
        }

        private bool DoStepped()
        {
            // Allow the user to stop evolution. The handlers are read once, so an unsubscribe on
            // another thread cannot leave a null to call.
            CancelEventHandler handler = stepped;
            if (handler != null)
            {
                CancelEventArgs e = 
                    new CancelEventArgs(false);

                handler(
                    this,
                    e);

                // Any handler setting Cancel stops evolution, since all handlers share one args
                // object.
                return !e.Cancel;
            }

            return true;
        }

        #endregion
    }
}
