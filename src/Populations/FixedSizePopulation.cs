/*
 * Keeps the genomes in one array whose size never changes: each generation makes one child per
 * genome, and Merge writes the children over the whole array. With a positive EliteSize, Merge
 * first brings the fittest current genomes forward and swaps them in for weaker children, so the
 * best fitness cannot fall across a step.
 */
using GeneticAlgorithms.ComponentModel;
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
using System.Linq;

namespace GeneticAlgorithms.Populations
{
    [FriendlyName("Fixed-size population")]
    public class FixedSizePopulation<TGenome, TGene> : PopulationBase<TGenome,TGene>
        where TGenome : IGenome<TGene>
    {


        public FixedSizePopulation(int populationSize, IGenomeFactory<TGenome> genomeFactory, Func<TGenome, double> getFitness)
            :this(populationSize, genomeFactory, new FitnessLambdaWrapper<TGenome,TGene>(getFitness))
        {
        }

        public FixedSizePopulation(int populationSize, IGenomeFactory<TGenome> genomeFactory, IFitnessProvider<TGenome, TGene> fitnessProvider)
            : this(populationSize, genomeFactory,
                fitnessProvider,
                new SimpleInitializer<TGene>(),
                new RouletteSelector<TGenome, TGene>(),
                new SimpleMater<TGenome, TGene>(),
                new SinglePointCrossover<TGenome, TGene>(),
                new FlipMutator<TGene>())
        {

        }

        /// <summary>
        /// A new array of populationSize empty slots becomes the genome list; the base constructor
        /// fills every slot from genomeFactory, and Sort relies on the list staying an array.
        /// </summary>
        public FixedSizePopulation(int populationSize,
            IGenomeFactory<TGenome> genomeFactory, 
            IFitnessProvider<TGenome, TGene> fitnessProvider,
            IGeneticInitializer<TGene> initializer,
            IGeneticSelector<TGenome, TGene> selector,
            IGeneticMater<TGenome, TGene> mater,
            IGeneticCrossover<TGenome, TGene> crossover,
            IGeneticMutator<TGene> mutator)
            : base(new TGenome[populationSize], genomeFactory, fitnessProvider, initializer, selector, mater, crossover, mutator)
        {


        }

        #region PopulationBase Members

        /// <summary>
        /// One child per genome, so the children array that DoStep builds can replace every slot.
        /// </summary>
        protected internal override int NewGenerationSize
        {
            get 
            {
                return this.Count;
            }
        } 

        /// <summary>
        /// Gets the <see cref="EliteSize"/> best genomes
        /// </summary>
        /// <returns></returns>
        protected TGenome[] GetElite()
        {
            return GetElite(EliteSize);
        }

        /// <summary>
        /// Take returns fewer genomes when eliteSize exceeds the population, and genomes without a
        /// fitness sort after all scored ones.
        /// </summary>
        protected TGenome[] GetElite(int eliteSize)
        {
            return this.Genomes.OrderByDescending(g => g.Fitness).Take(eliteSize).ToArray();
        }



        /// <summary>
        /// Example with EliteSize 1, fitnesses [3, 9, 5] and children [4, 2, 6]: the first pass
        /// moves 9 to slot 0, the second swaps it in for the child of fitness 2, and the population
        /// becomes [4, 9, 6].
        /// </summary>
        protected override void Merge(TGenome[] children)
        {
            if (EliteSize > 0)
            {

                //Sort the array of genome so we guarantee the fittest are
                //in the upper positions
                for (int g = 0; g < EliteSize; g++)
                {
                    // Only the first EliteSize slots end up sorted, fittest first; the others keep
                    // no order.
                    int max = g;
                    for (int i = g + 1; i < Count; i++)
                    {
                        if (Genomes[i].Fitness > Genomes[max].Fitness)
                        {
                            max = i;
                        }
                    }

                    var temp = Genomes[max];
                    Genomes[max] = Genomes[g];
                    Genomes[g] = temp;
                }

                for (int g = 0; g < EliteSize; g++)
                {
                    //Find the worst from new genomes, if that is not worse than 
                    //the current position, break, otherwise replace it
                    int min = 0;

                    for (int i = 1; i < children.Length; i++)
                    {
                        if (children[i].Fitness < children[min].Fitness)
                        {
                            min = i;
                        }
                    }

                    // Elites come fittest first, so once the worst child is no worse than this
                    // one, it is no worse than any later elite either, and the loop can stop.
                    if (!(children[min].Fitness < Genomes[g].Fitness))
                    {
                        break;
                    }

                    children[min] = Genomes[g];
                }

            }

            //Merge the children
            var m = Math.Min(children.Length, Count);
            for (int g = 0; g < m; g++)
            {
                this[g] = children[g];
            }
        }

        
        public override void Sort()
        {
            // Ascending order by fitness puts the best genome last, which is where RankingSelector
            // reads it; the cast works because Genomes is the array made by the constructor.
            Array.Sort((TGenome[])Genomes, (g1, g2) => g1.Fitness.Value.CompareTo(g2.Fitness.Value));
        } 

        #endregion
    }
}
