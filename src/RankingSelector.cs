/*
 * Selects by rank: after sorting, the genome rank places from the end is yielded
 * childrenPerRank[rank] times until count picks are made; quotas are supplied or built from the
 * population size.
 */
using System;
using System.Collections.Generic;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Populations;

namespace GeneticAlgorithms
{
    public class RankingSelector<TGene> : IGeneticSelector<TGene>
    {
        private const double FirstPercentage = 0.25;
        private const double DecreaseFactor = 0.7;

        private IList<int> childrenPerRank;

        public RankingSelector(IList<int> childrenPerRank)
        {
            this.childrenPerRank = childrenPerRank;
        }

        public RankingSelector()
        {
        }

        public IEnumerable<IGenome<TGene>> SelectGenomes(IPopulation<TGene> population, int count)
        {
            // Built only once, so later populations of another size reuse these quotas.
            if (childrenPerRank == null)
                CreateRankArray(population.Count);

            int remainCount = count;

            // Sort puts the fittest genome last, so rank r is read from the end and rank 0 is the
            // fittest genome.
            population.Sort();

            for (int rank = 0; rank < childrenPerRank.Count; ++rank)
            {
                for (int j = 0; j < childrenPerRank[rank]; ++j, --remainCount)
                {
                    // The break leaves only the inner loop, and later ranks break at once, so at
                    // most count genomes come out, fewer if the quotas sum below count.
                    if (remainCount <= 0)
                        break;

                    yield return population[population.Count - 1 - rank];
                }
            }
        }

        private void CreateRankArray(int popSize)
        {
            childrenPerRank = new List<int>();

            int remainCount = popSize;
            // Quotas sum to popSize: for 10, ranks get 3, 3, 3, 1 (ceil of 2.5, then ceil of 0.7
            // times the previous quota, capped by what remains).
            int rankCount = (int)Math.Ceiling(FirstPercentage * popSize);
            remainCount -= rankCount;
            childrenPerRank.Add(rankCount);

            while (remainCount > 0)
            {
                rankCount = (int)Math.Min(Math.Ceiling(rankCount * DecreaseFactor), remainCount);
                childrenPerRank.Add(rankCount);
                remainCount -= rankCount;
            }
        }
    }
}
