/*
 * Maps integers onto letter genes of the chosen case. Uppercase and Lowercase give 26 values
 * counted from 'A' or 'a'; All gives 52, where 0 to 25 are capitals and 26 to 51 are the same
 * letters lowered.
 */
using GeneticAlgorithms.Tools;
using System;
using System.Linq;
using System.Globalization;

namespace GeneticAlgorithms.Alphabets
{
    public class LettersAlphabet : IAlphabet<char>
    {
        private const int Diff = 26;
        int range;
        readonly int firstVal;
        private LetterCases lettersCase;

        public LetterCases LettersCase
        {
            get { return lettersCase; }
        }

        public LettersAlphabet(LetterCases lettersCase)
        {
            this.lettersCase = lettersCase;
            if (lettersCase == LetterCases.All)
            {
                range = 52;
            }
            else
            {
                range = Diff;
            }

            if (lettersCase == LetterCases.Lowercase)
            {
                firstVal = 'a';
            }
            else
            {
                firstVal = 'A';
            }
        }

        #region IAlphabet<char> Members

        public int Range
        {
            get
            {
                return range;
            }
        }

        public char ConvertFromInt(int value)
        {
            if (value >= range)
            {
                throw new ArgumentOutOfRangeException("value");
            }

            // With All, firstVal is 'A', so values from 26 recurse on value minus 26 to get a
            // capital and then lower it: 27 becomes 1, then 'B', then 'b'.
            if (lettersCase == LetterCases.All && value >= Diff)
            {
                return char.ToLower(ConvertFromInt(value - Diff), CultureInfo.InvariantCulture);
            }

            return (char)(value + firstVal);
        }

        #endregion
    }
}
