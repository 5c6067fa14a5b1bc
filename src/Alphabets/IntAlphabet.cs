/*
 * Uses integers as genes unchanged; Range reports int.MaxValue, so any value drawn below that
 * bound is a gene as it stands.
 */
using GeneticAlgorithms.Tools;
using System;

namespace GeneticAlgorithms.Alphabets
{
    public class IntAlphabet : IAlphabet<int>
    {

        #region IAlphabet<int> Members

        public int Range
        {
            get 
            {
                return int.MaxValue;
            }
        }

        public int ConvertFromInt(int value)
        {
            return value;
        }

        #endregion
    }
}
