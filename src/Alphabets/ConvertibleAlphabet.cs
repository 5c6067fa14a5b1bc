/*
 * Maps integer draws onto any IConvertible gene type, offering the whole non-negative int span as
 * the range.
 */
using System;
using System.Globalization;

namespace GeneticAlgorithms.Alphabets
{
    public partial class ConvertibleAlphabet<TGene> : IAlphabet<TGene>
        where TGene : IConvertible
    {

        #region IAlphabet<TGene> Members

        public int Range
        {
            get
            {
                return int.MaxValue;
            }
        }

        public TGene ConvertFromInt(int value)
        {
            // Invariant culture keeps the conversion independent of the machine's locale.
            return (TGene)Convert.ChangeType(value, typeof(TGene), CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
