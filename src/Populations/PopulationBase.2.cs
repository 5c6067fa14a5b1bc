#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Initialization;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Factories;

#endregion

namespace GeneticAlgorithms.Populations
{
    /// <summary>
    /// Implements basic <see cref="IPopulation&lt;TGene&gt;"/> features.
    /// </summary>
    public abstract class PopulationBase<TGene> : IPopulation<TGene>
    {
        #region Private Data

        /// <summary>Genomes in the population</summary>
        private readonly IList<IGenome<TGene>> genomes;
        /// <remarks>The factory creating genomes</remarks>
        private IGenomeFactory<IGenome<TGene>> factory;
        /// <summary>Initializer used when intializing a population.</summary>
        private IGeneticInitializer<TGene> initializer;
        /// <summary>The used fitness provider.</summary>
        private IFitnessProvider<TGene> fitnessProvider;
        /// <summary>Selection algorithm.</summary>
        private IGeneticSelector<TGene> selector;
        /// <summary>Crossover algorithm: the algortihm splitting and synthesizing genomes.</summary>
        private IGeneticCrossover<TGene> crossover;
        /// <summary>Mutation algorithm.</summary>
        private IGeneticMutator<TGene> mutator;
        /// <summary>Mating algorithm: how genom couples are chosen.</summary>
        private IGeneticMater<TGene> mater;
        /// <summary>Generations created.</summary>
        private int generations;
        /// <summary>Store the current average fitness.</summary>
        private double? averageFitness;
        /// <summary>Store the current best fitness.</summary>
        private double? bestFitness;
        /// <summary>Store the current variance in the population.</summary>
        private double? variance;
        /// <summary>Store the current generational variance.</summary>
        private double? generationVariance;
		/// <summary>Size of elite group (unaffected by genetic algorithm).</summary>
		private int eliteSize;

        #endregion

        #region Ctor

        protected PopulationBase(
            IList<IGenome<TGene>> genomes, 
            IGenomeFactory<IGenome<TGene>> factory,
            IFitnessProvider<TGene> fitnessProvider,
            IGeneticInitializer<TGene> initializer, 
            IGeneticSelector<TGene> selector,
            IGeneticMater<TGene> mater,
            IGeneticCrossover<TGene> crossover, 
            IGeneticMutator<TGene> mutator)
        {
            this.genomes = genomes;

            this.factory = factory;
            this.fitnessProvider = fitnessProvider;
            this.initializer = initializer;
            this.selector = selector;
            this.mater = mater;
            this.crossover = crossover;
            this.mutator = mutator;

            // Fills the supplied list's existing slots in place, so its Count fixes the population
            // size; an empty list yields an empty population.
            CreateGenomes();
        }
        
        #endregion


        #region History

        /// <summary>
        /// Five recent averages feed the generational variance used for stall detection.
        /// </summary>
        private readonly int maxHistoryLength = 5;
        private readonly LinkedList<double> averagesHistory = 
            new LinkedList<double>();

        protected int MaxHistoryLength
        {
            get
            {
                return maxHistoryLength;
            }
        }

        #endregion
        #region Protected Properties

        /// <summary>
        /// Gets the genome collection.
        /// </summary>
        protected IList<IGenome<TGene>> Genomes
        {
            get
            {
                return genomes;
            }
        }
        
        protected IGenomeFactory<IGenome<TGene>> Factory
        {
            get
            {
                return factory;
            }

            set
            {
                factory = value;
            }
        }

        protected IGeneticInitializer<TGene> Initializer
        {
            get
            {
                return initializer;
            }
            set
            {
                initializer = value;
            }
        }

        protected IFitnessProvider<TGene> FitnessProvider
        {
            get
            {
                return fitnessProvider;
            }
            set
            {
                fitnessProvider = value;
            }
        }

        protected IGeneticSelector<TGene> Selector
        {
            get
            {
                return selector;
            }
            set
            {
                selector = value;
            }
        }

        protected IGeneticCrossover<TGene> Crossover
        {
            get
            {
                return crossover;
            }
            set
            {
                crossover = value;
            }
        }

        protected IGeneticMutator<TGene> Mutator
        {
            get
            {
                return mutator;
            }
            set
            {
                mutator = value;
            }
        }

        protected IGeneticMater<TGene> Mater
        {
            get
            {
                return mater;
            }
            set
            {
                mater = value;
            }
        }

        protected LinkedList<double> AveragesHistory
        {
            get
            {
                return averagesHistory; 
            }
        }
        #endregion

        #region Protected Methods

        protected void AddAverage(double currentAverage)
        {
            averagesHistory.AddLast(currentAverage);

            // Keeps only the newest maxHistoryLength averages, dropping the oldest first.
            while (averagesHistory.Count > maxHistoryLength)
            {
                averagesHistory.RemoveFirst();
            }
        }

        /// <summary>
        /// Creates a genome with the <see cref="IGenomeFactory"/> and 
        /// sets them with the <see cref="IGeneticInitializer"/>.
        /// </summary>
        protected virtual void CreateGenomes()
        {
            for (int i = 0; i < genomes.Count; i++)
            {
                genomes[i] = factory.CreateGenome();
            }
        }

        /// <summary>
        /// Calculates fitness stats in all <see cref="IGenomeBase"/>s.
        /// </summary>
        /// <remarks>
        /// This methods sets averageFitness and bestFitness
        /// </remarks>
        protected virtual void CalcFitnessStats()
        {
            // Starts at the lowest double so any real fitness replaces it; an empty population
            // leaves it at MinValue and averages become NaN from 0/0.
            bestFitness = double.MinValue;

            // calculate avarage fitness
            double sum = 0.0;
            
            foreach (IGenome<TGene> g in this)
            {
                // Every genome must already have a fitness; a null throws here.
                sum += g.Fitness.Value;
                if (g.Fitness > bestFitness)
                    bestFitness = g.Fitness;
            }

            averageFitness = sum / Count;
            
            // calculate variance
            // d = g.fitness - averagefitness
            // variance = Sum (d^2) / N
            sum = 0.0;
            foreach (IGenome<TGene> g in this)
            {
                double diff = g.Fitness.Value - averageFitness.Value;
                sum += diff * diff;
            }

            // Despite the name, this stores the standard deviation, the square root of the mean
            // squared deviation; fitnesses 1, 3 give mean 2 and value 1.
            variance = Math.Sqrt(sum / Count);

			// Add to history
			AddAverage(averageFitness.Value);

            // calculate generational variance, once there are the averages of two generations
            // d = a.fitness - averagefitness
            // variance = Sum (d^2) / N
            if (averagesHistory.Count > 1)
            {
                sum = 0.0;

                foreach (double a in averagesHistory)
                    sum += a;

                double tempAvg = sum / averagesHistory.Count;

                sum = 0.0;
                foreach (double a in averagesHistory)
                {
                    double diff = a - tempAvg;
                    sum += diff * diff;
                }
            
                // Also a standard deviation; averages 2, 4 give mean 3 and value 1.
                generationVariance = Math.Sqrt(sum / averagesHistory.Count);
            }
            else
                generationVariance = null;
        }

        protected int CompareFitness(IGenome<TGene> x, IGenome<TGene> y)
        {
            // Casting a null fitness throws; differences below one still give ±1 through Sign.
            return Math.Sign((double)x.Fitness - (double)y.Fitness);
        }
        #endregion

        #region IPopulation<TGene> Members

        public int Generations
        {
            get { return generations; }
        }

        public virtual double AverageFitness
        {
            get 
            {
                // Stats are computed lazily only the first time; later reads return cached values
                // until UpdateStats runs.
                if (averageFitness == null)
                    CalcFitnessStats();

                return averageFitness.Value;
            }
        }

        public double BestFitness
        {
            get
            {
                if (bestFitness == null)
                    CalcFitnessStats();

                return bestFitness.Value;
            }
        }

        public double Variance
        {
            get
            {
                if (variance == null)
                    CalcFitnessStats();

                return variance.Value;
            }
        }

        double? IPopulation.AverageFitness
        {
            get { return AverageFitness; }
        }

        double? IPopulation.Variance
        {
            get { return Variance; }
        }

        public double? GenerationVariance
        {
            get
            {
                return generationVariance;
            }
        }

		public virtual int EliteSize
		{
			get { return eliteSize;  }
			set { eliteSize = value; }
		}

        public virtual void Initialize()
        {
            // Create/Recreate all genomes
            foreach (IGenome<TGene> g in this)
            {
                // Initialize them
                initializer.Initialize(g);

                // Fitness is cleared so UpdateStats recomputes it for the freshly initialized
                // genomes.
                g.Fitness = null;
            }

            // Reset generation counter.
            generations = 0;
            
            // A new run starts a new history; the next UpdateStats records its first average.
            averagesHistory.Clear();
        }

        /// <summary>
        /// Executes a complete iterations for evolving the population.
        /// </summary>
        public virtual void DoStep()
        {
            // Choose candidates
            IEnumerable<IGenome<TGene>> selectedGenomes = selector.SelectGenomes(this, NewGenerationSize);

            // The mater and crossover must together produce exactly NewGenerationSize children, or
            // this array overflows or keeps null slots that fail in mutation.
            IGenome<TGene>[] newpop =
                new IGenome<TGene>[NewGenerationSize];

            // get the number of genomes generated by the crossoveroperator
            IGenome<TGene>[] tempGenomes =
                new IGenome<TGene>[crossover.Cardinality];

            int newIndex = 0;

            // Loop over selected candidates
            foreach (IGenome<TGene>[] genomes in mater.Mate(selectedGenomes))
            {
                // allocate new genome, which will be overwritten
                // by the crossover operator
                for (int k = 0; k < tempGenomes.Length; k++)
                    tempGenomes[k] = factory.CreateGenome();

                crossover.Cross(genomes, tempGenomes);
                
                for (int k = 0; k < tempGenomes.Length; k++)
                {
                    newpop[newIndex] = tempGenomes[k];
                    ++newIndex;
                }
            }
            

            // Mutate the new candidates
            foreach (IGenome<TGene> g in newpop)
            {
                // Fitness is computed after mutation so it reflects the final genes.
                mutator.Mutate(g);

                // Calculate fitness
                g.Fitness = fitnessProvider.CalcFitness(g);
            }

            // Merge them back
            Merge(newpop);

            // Counted only after Merge succeeds.
            ++generations;
        }

        protected abstract int NewGenerationSize
        {
            get;
        }
        private void CalcPopFitness()
        {
            foreach (IGenome<TGene> g in genomes)
            {
                g.Fitness = fitnessProvider.CalcFitness(g);
            }
        }

        #endregion
        #region IPopulation Members

        IGenomeBase IPopulation.GetBest()
        {
            return GetBest();
        }

        #endregion

        #region Best Genome

        /// <summary>
        /// Returns the "fittest" genome residing in the population.
        /// </summary>
        /// <returns><see cref="IGenome"/> with the highest fitness.</returns>
        /// <remarks>The actual search is <i>O(n)</i> so use this function sparingly!</remarks>
        public IGenome<TGene> GetBest()
        {
            var best = 0;

            for (var i = 0; i < Count; i++)
            {
                // Null fitness compares false, so such genomes are never chosen; an empty
                // population throws on this[0].
                if (this[i].Fitness > this[best].Fitness)
                    best = i;
            }

            return this[best];
        }

        #endregion
        #region UpdateStats

        /// <summary>
        /// Updates population stats.
        /// </summary>
        public void UpdateStats()
        {
            // Get current population fitness
            if (genomes[0].Fitness == null)
                CalcPopFitness();

            // Get stats
            CalcFitnessStats();
        }

        #endregion
        
        #region Collection Support

        public abstract void Sort();

        public virtual void Clear()
        {
            genomes.Clear();
        }

        public virtual bool Contains(IGenome<TGene> item)
        {
            return genomes.Contains(item);
        }

        public virtual void CopyTo(IGenome<TGene>[] array, int arrayIndex)
        {
            genomes.CopyTo(array, arrayIndex);
        }

        public virtual int Count
        {
            get { return genomes.Count; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public abstract void Add(IGenome<TGene> item);

        protected abstract void Merge(IGenome<TGene>[] children);

        /// <summary>
        /// Removes a genome from the population.
        /// </summary>
        /// <remarks>Used by derived classes to modify the population.</remarks>
        public abstract bool Remove(IGenome<TGene> item);

        public IEnumerator<IGenome<TGene>> GetEnumerator()
        {
            return genomes.GetEnumerator(); 
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return genomes.GetEnumerator();
        }

        public virtual IGenome<TGene> this[int index]
        {
            get
            {
                return genomes[index];
            }
            set
            {
                genomes[index] = value;
            }
        }
        #endregion
    }
}
