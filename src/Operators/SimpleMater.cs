/*
 * Lazily pairs consecutive input genomes into two-element arrays.
 */
using System.Collections.Generic;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators
{
    public class SimpleMater<TGene> : IGeneticMater<TGene>
    {
        public int Cardinality { get { return 2; } }

        public IEnumerable<IGenome<TGene>[]> Mate(IEnumerable<IGenome<TGene>> genomes)
        {
            IGenome<TGene>[] mated = new IGenome<TGene>[Cardinality];
            int j = 0;

            foreach (var genome in genomes)
            {
                mated[j] = genome;

                if (j > 0)
                {
                    j = 0;
                    // Every pair reuses one array, which the next pair overwrites, so use or copy
                    // it before advancing; an odd trailing genome is never yielded.
                    yield return mated;
                }
                else
                    ++j;
            }
        }
    }
}
