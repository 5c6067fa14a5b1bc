/*
 * Maps an integer below Range onto one gene value.
 */
using System;

namespace GeneticAlgorithms.Alphabets
{
    public interface IAlphabet<TGene>
    {
        int Range { get; }

        TGene ConvertFromInt(int value);
    }
}
