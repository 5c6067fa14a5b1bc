/*
 * Groups incoming genomes lazily into consecutive pairs: A, B, C, D, E yields [A, B] then [C, D],
 * and an odd final genome is never yielded.
 */
using System.Collections.Generic;
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Operators.Mating
{
    public class SimpleMater<TGenome, TGene> : IGeneticMater<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        #region IGenomeMater<TGenome,TGene> Members

        public int Cardinality
        {
            get { return 2; }
        }

        public IEnumerable<TGenome[]> Mate(IEnumerable<TGenome> genomes)
        {
            // One array is reused and overwritten by each next pair, so callers keeping a pair
            // must copy it.
            TGenome[] pair = new TGenome[Cardinality];

            int pos = 0;
            foreach (TGenome genome in genomes)
            {
                pair[pos] = genome;

                if (pos > 0)
                {
                    pos = 0;
                    yield return pair;
                }
                else
                {
                    pos++;
                }
            }
        }

        #endregion
    }
}
