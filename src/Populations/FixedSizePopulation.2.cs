/*
 * Keeps a population in an array whose length is fixed at construction. Each merge copies children
 * over the current genomes; when EliteSize is positive, the fittest current genomes first replace
 * the least fit children, so they survive. Adding or removing genomes throws.
 */
using System;
using System.Linq;

using GeneticAlgorithms.ComponentModel;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Initialization;
using GeneticAlgorithms.Operators.Mutation;

namespace GeneticAlgorithms.Populations
{
    [FriendlyName("Fixed size")]
    public class FixedSizePopulation<TGene> : PopulationBase<TGene>
    {
        /// <summary>
        /// The backing array starts as size empty slots.
        /// </summary>
        public FixedSizePopulation(int size, IGenomeFactory<IGenome<TGene>> factory, IFitnessProvider<TGene> fitnessProvider,
                            IGeneticInitializer<TGene> initializer, IGeneticSelector<TGene> selector, IGeneticMater<TGene> mater,
                            IGeneticCrossover<TGene> crossover, IGeneticMutator<TGene> mutator)
            : base(new IGenome<TGene>[size], factory, fitnessProvider, initializer, selector, mater, crossover, mutator)
        {
        }

        /// <summary>
        /// Requests one child per existing slot.
        /// </summary>
        protected override int NewGenerationSize { get { return Count; } }

        /// <summary>
        /// Selection sort from the back: pass i swaps the best of the first Count-i genomes into
        /// slot Count-1-i, so the elite collect at the end and the result lists them best first.
        /// </summary>
        protected IGenome<TGene>[] GetElite()
        {
            var elite = new IGenome<TGene>[EliteSize];
            for (int i = 0; i < EliteSize; ++i)
            {
                // Find best
                int last = Count - 1 - i, maxPos = last;
                for (int j = maxPos - 1; j >= 0; --j)
                    if (this[j].Fitness > this[maxPos].Fitness)
                        maxPos = j;

                if (last != maxPos)
                {
                    var tmp = this[last];
                    this[last] = this[maxPos];
                    this[maxPos] = tmp;
                }

                elite[i] = this[last];
            }
            return elite;
        }

        protected override void Merge(IGenome<TGene>[] children)
        {
            if (EliteSize > 0)
            {
                // Sort current genomes to obtain the elite
                for (int i = 0; i < EliteSize; ++i)
                {
                    // After pass i, Genomes[i] is the i-th fittest; with EliteSize 2 the two best
                    // end at indices 0 and 1.
                    int k = i;

                    for (int j = i + 1; j < Count; ++j)
                        if (this.Genomes[j].Fitness > this.Genomes[k].Fitness)
                            k = j;

                    var tmp = this.Genomes[k];
                    this.Genomes[k] = this.Genomes[i];
                    this.Genomes[i] = tmp;
                }

                // Replace the worst children with the elite
                for (int i = 0; i < EliteSize; ++i)
                {
                    // The search starts at i, skipping slots that already hold elite.
                    int k = i;

                    for (int j = i + 1; j < children.Length; ++j)
                        if (children[j].Fitness < children[k].Fitness)
                            k = j;

                    // The worst child gives way: the child at i moves into its place, and elite i
                    // takes position i.
                    children[k] = children[i];
                    // If k equals i, the child at i is the one discarded.
                    children[i] = this.Genomes[i];
                }
            }

            // Only slots present in both arrays are overwritten; surplus children are dropped and
            // surplus genomes kept.
            var maxPos = Math.Min(children.Length, Count);

            // Copy children to current generation
            for (int i = 0; i < maxPos; ++i)
                this[i] = children[i];
        }

        public override void Sort()
        {
            Array.Sort((IGenome<TGene>[])Genomes, CompareFitness);
        }

        /// <summary>
        /// The size set at construction never changes, so growing or shrinking throws.
        /// </summary>
        public override void Add(IGenome<TGene> item)
        {
            throw new NotImplementedException("Cannot add genomes to a fixed sized population.");
        }

        public override bool Remove(IGenome<TGene> item)
        {
            throw new NotImplementedException("Cannot remove genomes from a fixed sized population.");
        }
    }
}
