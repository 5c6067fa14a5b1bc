using System.Collections.Generic;
using System.Linq;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Tools
{
    /// <summary>
    /// Computes the diversity index of a population, from 0 to 1: over every pair of genomes, the
    /// share of positions whose genes differ. Genes are compared with the gene type's default
    /// equality.
    /// </summary>
    internal static class DiversityCalculator
    {
        /// <summary>
        /// Genomes 00, 01 and 11 give 2/3: of the 6 positions compared, 4 differ. With fewer than
        /// two genomes nothing is compared and the result is 0.
        /// </summary>
        public static double Calculate<TGenome, TGene>(IEnumerable<TGenome> population)
            where TGenome : IGenome<TGene>
        {
            var genomes = population.ToList();
            var comparer = EqualityComparer<TGene>.Default;
            long compared = 0;
            long differing = 0;

            for (int i = 0; i < genomes.Count; i++)
            {
                for (int j = i + 1; j < genomes.Count; j++)
                {
                    for (int pos = 0; pos < genomes[i].Length; pos++)
                    {
                        compared++;
                        if (!comparer.Equals(genomes[i][pos], genomes[j][pos]))
                        {
                            differing++;
                        }
                    }
                }
            }

            return compared == 0 ? 0 : (double)differing / compared;
        }
    }
}
