/*
 * Maps integer draws onto boolean genes over a range of two: 0 gives false, 1 gives true, and any
 * value of 2 or more throws ArgumentOutOfRangeException.
 */
using GeneticAlgorithms.Tools;
using System;

namespace GeneticAlgorithms.Alphabets
{
    public class BinaryAlphabet : IAlphabet<bool>
    {

        #region IAlphabet<bool> Members

        public int Range
        {
            get 
            {
                return 2;
            }
        }

        public bool ConvertFromInt(int value)
        {
            if (value >= Range)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            return value > 0;
        }

        #endregion
    }
}
