/*
 * Produces fresh binary genomes of one fixed length, set once in the constructor; each
 * CreateGenome call returns a new genome whose bits all start false.
 */
using GeneticAlgorithms.Genomes;

namespace GeneticAlgorithms.Factories
{
    public class BinaryGenomeFactory : IGenomeFactory<BinaryGenome>
    {
        public int GenomeLength
        {
            get;
            private set;
        }

        public BinaryGenomeFactory(int genomeLength)
        {
            GenomeLength = genomeLength;
        }

        #region IGenomeFactory<BinaryGenome> Members

        public BinaryGenome CreateGenome()
        {
            return new BinaryGenome(this.GenomeLength);
        }

        #endregion
    }
}
