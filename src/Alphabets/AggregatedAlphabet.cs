#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;

#endregion

namespace GeneticAlgorithms.Alphabets
{
    /// <summary>
    /// Represents a combination from <see cref="IAlphabet{TGene}"/>.
    /// </summary>
    public class AggregatedAlphabet<TGene> : IAlphabet<TGene>
    {
        private List<IAlphabet<TGene>> alphabets;
        private int range;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="alphabets">Underlying alphabets</param>
        public AggregatedAlphabet(IEnumerable<IAlphabet<TGene>> alphabets)
        {
            if (alphabets == null)
                throw new ArgumentNullException("alphabets");

            // The list is copied, so later changes to the caller's sequence don't affect lookups,
            // but the range is summed from the caller's sequence, which is enumerated a second
            // time.
            this.alphabets = new List<IAlphabet<TGene>>(alphabets);

            range = 0;

            foreach(var a in alphabets)
                range += a.Range;
        }

        /// <summary>
        /// Gets the range, which is the sum of all underlying alphabet ranges.
        /// </summary>
        public int Range
        {
            get { return range; }
        }

        /// <summary>
        /// Determines the appropriate <see cref="IAlphabet{TGene}"/> to convert
        /// and passes the value on.
        /// </summary>
        /// <param name="value">random innteger</param>
        public TGene ConvertFromInt(int value)
        {
            // Negative values aren't rejected here; they fall into the first alphabet with a
            // negative offset.
            if (value >= range)
                throw new ArgumentOutOfRangeException("value");

            int i = 0;
            int j = 0;

            // Alphabets are laid end to end in list order; with ranges 3 and 5, value 4 passes the
            // first (i = 3) and maps to 4 - 3 = 1 in the second.
            foreach (var alpha in this.alphabets)
            {
                i += alpha.Range;

                if (i > value)
                {
                    return alpha.ConvertFromInt(value - j);
                }
                else
                {
                    j = i;
                }
            }

            // Reached only if the cumulative ranges never exceed the value, e.g. when the copied
            // list differs from the sequence range was summed over.
            throw new ArgumentException(
                String.Format(
                    CultureInfo.CurrentCulture,
                    "Couldn't find an alphabet for value {0}",
                    value
                )
            );
        }
    }
}
