/*
 * Produces genomes by cloning one stored prototype, so each new genome holds whatever that genome
 * type's Clone returns.
 */
using System;

namespace GeneticAlgorithms.Factories
{
    /// <summary>
    /// An <see cref="IGenomeFactory{TGenome}" /> that clones an existing object.
    /// </summary>
    public class CloneableGenomeFactory<TGenome> : IGenomeFactory<TGenome>
        where TGenome : ICloneable
    {
        #region Members

        private ICloneable cloningSource;

        #endregion

        #region Ctor

        public CloneableGenomeFactory(TGenome cloneableGenome)
        {
            this.cloningSource = cloneableGenome;
        }

        #endregion

        #region IGenomeFactory<TGenome> Members

        public TGenome CreateGenome()
        {
            // Clone returns object, so this cast throws InvalidCastException if the prototype's
            // Clone yields another type.
            return (TGenome)this.cloningSource.Clone();
        }

        #endregion
    }
}
