/*
 * Fills each gene of a genome with an int drawn from GeneticRandomGenerator.Default, bounded by
 * the alphabet's Range and converted to the gene type.
 */
using System;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Initialization;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators
{
    public class SimpleInitializer<TGene> : IGeneticInitializer<TGene>
    {
        public virtual void Initialize(IGenome<TGene> genome)
        {
            for (int i = 0; i < genome.Length; ++i)
                InitializeGene(genome, i);
        }

        public void InitializeGene(IGenome<TGene> genome, int genePos)
        {
            // For ConvertibleAlphabet this bound is int.MaxValue.
            int value = GeneticRandomGenerator.Default.Next(genome.Alphabet.Range);
            genome[genePos] = genome.Alphabet.ConvertFromInt(value);
        }
    }
}
