using System;

namespace GeneticAlgorithms.Alphabets
{
    public partial class ConvertibleAlphabet<TGene> : IAlphabet<TGene>
        where TGene : IConvertible
    {
    }
}
