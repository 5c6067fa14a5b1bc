/*
 * Runs the generation cycle shared by populations and keeps their fitness statistics. DoStep asks
 * the selector for parents and lets the mater pair them. It builds fresh children by crossover,
 * mutates and scores each one, then hands them to the subclass's Merge. UpdateStats scores the
 * population when fitness is missing and derives best, average, spread and the variance of recent
 * generation averages. GeneticAlgorithm calls it after Initialize and after every step and copies
 * the results into its status.
 */
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Crossover;
using GeneticAlgorithms.Operators.Fitness;
using GeneticAlgorithms.Operators.Initialization;
using GeneticAlgorithms.Operators.Mating;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Operators.Selection;
using GeneticAlgorithms.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GeneticAlgorithms.Populations
{
    public abstract class PopulationBase<TGenome, TGene> : IPopulation<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Number of recent generation averages kept for GenerationVariance; the constructor sets
        /// it to 5, and AddAverage trims the oldest entries beyond it.
        /// </summary>
        protected int MaxHistoryLength { get; set; }

        /// <summary>
        /// Its count is the population size; CreateGenomes fills each slot the list already has.
        /// </summary>
        protected IList<TGenome> Genomes { get; private set; }

        protected internal IGenomeFactory<TGenome> GenomeFactory { get; set; }
        protected IGeneticInitializer<TGene> Initializer { get; set; }
        protected internal IFitnessProvider<TGenome, TGene> FitnessProvider { get; set; }
        protected internal IGeneticSelector<TGenome, TGene> Selector { get; set; }
        protected internal IGeneticCrossover<TGenome, TGene> Crossover { get; set; }
        protected internal IGeneticMutator<TGene> Mutator { get; set; }
        protected internal IGeneticMater<TGenome, TGene> Mater { get; set; }
        protected internal LinkedList<double> AveragesHistory { get; private set; }
        protected internal FitnessComparer FitnessComparer { get; set; }
        protected abstract internal int NewGenerationSize { get; }

        protected void AddAverage(double currentAverage)
        {
            AveragesHistory.AddLast(currentAverage);
            // Trims from the front so the list holds the newest averages: with a limit of 5,
            // adding a sixth drops the first.
            while (AveragesHistory.Count > MaxHistoryLength)
            {
                AveragesHistory.RemoveFirst();
            }
        }

        protected abstract void Merge(TGenome[] children);
        public abstract void Sort();

        /// <summary>
        /// CreateGenomes is virtual and runs before AveragesHistory, FitnessComparer and
        /// MaxHistoryLength are set, so an override must not read them.
        /// </summary>
        protected PopulationBase(IList<TGenome> genomes, IGenomeFactory<TGenome> genomeFactory, IFitnessProvider<TGenome, TGene> fitnessProvider, IGeneticInitializer<TGene> initializer, IGeneticSelector<TGenome, TGene> selector, IGeneticMater<TGenome, TGene> mater, IGeneticCrossover<TGenome, TGene> crossover, IGeneticMutator<TGene> mutator)
        {
            Genomes = genomes;
            GenomeFactory = genomeFactory;
            FitnessProvider = fitnessProvider;
            Initializer = initializer;
            Selector = selector;
            Mater = mater;
            Crossover = crossover;
            Mutator = mutator;
            CreateGenomes();

            AveragesHistory = new LinkedList<double>();
            FitnessComparer = FitnessComparer.Default;
            MaxHistoryLength = 5;
        }


        protected virtual void CreateGenomes()
        {
            for (int g = 0; g < Genomes.Count; g++)
            {
                Genomes[g] = GenomeFactory.CreateGenome();
            }
        }

        protected virtual void CalculateFitnessStats()
        {
	        // Fitness.Value throws if any genome lacks a fitness, so UpdateStats scores the
	        // population first when needed.
	        BestFitness = this.Max(g=>g.Fitness.Value);
            AverageFitness = this.Average(g => g.Fitness);
            // Variance holds the population standard deviation, the square root of the mean
            // squared distance from the average: fitnesses 1 and 3 give 1.
            Variance = Math.Sqrt(this.Average(g => Math.Pow(g.Fitness.Value - AverageFitness.Value, 2)));
            // A spread needs the averages of at least two generations; until then it is null, and
            // GeneticAlgorithm.CheckStop skips the convergence check.
            AddAverage(AverageFitness.Value);
            if (AveragesHistory.Count > 1)
            {
                var generationAverage = AveragesHistory.Average();
                // This is the variance of the kept averages, with no square root: averages 2 and 4
                // give a mean of 3 and a GenerationVariance of 1.
                GenerationVariance = AveragesHistory.Average(v => Math.Pow(v - generationAverage, 2));
            }
            else
            {
                GenerationVariance = null;
            }
        }

        #region IPopulation<TGenome> Members

        public int Generations { get; private set; }

        public virtual double? AverageFitness { get; private set; }

        public double BestFitness { get; private set; }

        public double? Variance { get; private set; }

        public double? GenerationVariance { get; private set; }

        public virtual int EliteSize { get; set; }

        /// <summary>
        /// Re-randomises every genome, clears its fitness and starts a new history of averages.
        /// The next UpdateStats then sees the null fitness, recomputes the fitness of the whole
        /// population and records its first average.
        /// </summary>
        public virtual void Initialize()
        {
            foreach(var genome in this)
            {
                Initializer.Initialize(genome);
                genome.Fitness = null;
            }

            Generations = 0;
            AveragesHistory.Clear();
        }

        /// <summary>
        /// Performs a generation
        /// </summary>
        public virtual void DoStep()
        {
            // UniformSelector and RankingSelector yield lazily, so with them parents are drawn
            // only as the mater consumes them.
            var parents = Selector.SelectGenomes(this, NewGenerationSize);
            var newGen = new TGenome[NewGenerationSize];

            var toMut = new TGenome[Crossover.Cardinality];
            int newGpos = 0;
            foreach (var couple in Mater.Mate(parents))
            {
                //Create fresh genomes for the children
                for (int g = 0; g < toMut.Length; g++)
                {
                    // Fresh genomes are needed for each couple because newGen keeps the references
                    // stored in toMut; reusing them would make several children the same object.
                    toMut[g] = GenomeFactory.CreateGenome();
                }
                
                //Combine the genes of the parents
                Crossover.Cross(couple, toMut);

                for (int i = 0; i < toMut.Length; i++)
                {
                    // The mater has to yield exactly NewGenerationSize divided by Cardinality
                    // couples, for example 5 for 10 genomes and cardinality 2; more couples
                    // overrun newGen, and fewer leave null slots.
                    newGen[newGpos] = toMut[i];
                    newGpos++;
                }
            }

            foreach (var genomeToMutate in newGen)
            {
                this.Mutator.Mutate(genomeToMutate);
                // Fitness is scored after mutation so it matches the final genes, and Merge needs
                // it to compare the children with the elite.
                genomeToMutate.Fitness = FitnessProvider.CalculateFitness(genomeToMutate);
            }

            //Merge old genomes with the new one
            Merge(newGen);

            // GeneticAlgorithm copies this count into its status and stops once it reaches
            // MaxGenerations.
            this.Generations++;
        }


        void CalcPopulationFitness()
        {
            foreach (var genome in Genomes)
            {
                genome.Fitness = FitnessProvider.CalculateFitness(genome);
            }
        }

        IGenomeBase IPopulation.GetBest()
        {
            return GetBest();
        }

        /// <summary>
        /// A linear scan keeps the earliest of equal bests; a lifted comparison with a null fitness
        /// is false, so an unscored genome never displaces the current best.
        /// </summary>
        public TGenome GetBest()
        {
            int bestIndex = 0;
            for (int i = 1; i < this.Count; i++)
            {
                if (this[i].Fitness > this[bestIndex].Fitness)
                {
                    bestIndex = i;
                }
            }
            return this[bestIndex];
        }

        public void UpdateStats()
        {
            // Only the first genome is checked, since Initialize clears every fitness together and
            // DoStep scores every child, so one missing value stands for all.
            if (!Genomes[0].Fitness.HasValue)
                CalcPopulationFitness();
            CalculateFitnessStats();
        }

        public virtual int Count
        {
            get
            {
                return Genomes.Count;
            }
        }

        #endregion

        #region IEnumerable<TGenome> Members

        public IEnumerator<TGenome> GetEnumerator()
        {
            return Genomes.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Genomes.GetEnumerator();
        }

        #endregion

        public virtual TGenome this[int index]
        {
            get
            {
                return Genomes[index];
            }
            set
            {
                Genomes[index] = value;
            }
        }
    }
}
