using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Populations;
using GeneticAlgorithms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeneticAlgorithms.Operators.Selection
{
    /// <summary>
    /// Defines a rank based selection operator. In this kind of selector
    /// the population is sorted according to the fitness. Then the
    /// Top %25 of the genomes gets %25 of the probability.
    /// The same happens with the remaining until certain threshold is met. 
    /// </summary>
    /// <typeparam name="TGenome">The type of the genome.</typeparam>
    /// <typeparam name="TGene">The type of the gene.</typeparam>
    public class RankingSelector<TGenome, TGene> : IGeneticSelector<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// The top rank gets ceil(25%) of the population. Each later rank gets ceil(70%) of the
        /// previous one, capped by what is left.
        /// </summary>
        private const double FirstPercentage = 0.25;
        private const double DecreaseFactor = 0.7;

        IList<int> childrenPerRank;

        /// <summary>
        /// Initializes a new instance of the <see cref="RankingSelector&lt;TGenome, TGene&gt;"/> class.
        /// </summary>
        /// <param name="childrenPerRank">The children per rank.</param>
        public RankingSelector(IList<int> childrenPerRank)
        {
            this.childrenPerRank = childrenPerRank;
        }

        public RankingSelector()
        {

        }

        #region IGeneticSelector<TGenome,TGene> Members

        public IEnumerable<TGenome> SelectGenomes(IPopulation<TGenome, TGene> population, int selectCount)
        {
            // The rank table is built once, from the first population size, and reused for later
            // calls.
            if (childrenPerRank == null)
            {
                CreateRankArray(population.Count);
            }

            int remaining = selectCount;

            // Sort puts the best genome last, so rank popPos is read from the end and rank 0 is
            // the fittest genome.
            population.Sort();
            for (int popPos=0; popPos<childrenPerRank.Count; popPos++)
            {
                // Rank popPos contributes childrenPerRank[popPos] copies of the popPos-th fittest
                // genome, until selectCount copies have been yielded.
                for (int i=0; i<childrenPerRank[popPos]; i++)
                {
                    if (remaining <= 0)
                        break;
                    yield return population[population.Count - 1 - popPos];
                    remaining--;
                }
            }
        } 
        #endregion


        /// <summary>
        /// Example with size 10: ceil(2.5)=3, leaving 7; then ceil(2.1)=3, leaving 4; then 3,
        /// leaving 1; then min(3,1)=1. The result is [3,3,3,1], which adds up to 10.
        /// </summary>
        private void CreateRankArray(int populationSize)
        {
            childrenPerRank = new List<int>();
            var remaining = populationSize;
            int currentVal = (int)Math.Ceiling(FirstPercentage * populationSize);
            remaining -= currentVal;
            childrenPerRank.Add(currentVal);
            while (remaining > 0)
            {
                currentVal = (int)Math.Min(Math.Ceiling(currentVal * DecreaseFactor), remaining);
                childrenPerRank.Add(currentVal);
                remaining -= currentVal;
            }
        }
    }
}
