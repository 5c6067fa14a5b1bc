/*
 * Creates each genome through the genome type's parameterless constructor, so new genomes hold
 * whatever state that constructor gives them.
 */
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Factories
{
    public class DefaultGenomeFactory<TGenome> : IGenomeFactory<TGenome>
        where TGenome : new()
    {

        #region IGenomeFactory<TGenome> Members

        public TGenome CreateGenome()
        {
            return new TGenome();
        }

        #endregion
    }
}
