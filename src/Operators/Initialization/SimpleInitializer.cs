/*
 * Fills genes with random alphabet values one position at a time; Initialize walks every index and
 * delegates each to InitializeGene.
 */
using System;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Operators.Initialization
{
    public class SimpleInitializer<TGene> : IGeneticInitializer<TGene>
    {
        #region IGenomeInitializer<TGenome,TGene> Members

        public virtual void Initialize(IGenome<TGene> genome)
        {
            for (int index = 0; index < genome.Length; index++)
            {
                InitializeGene(genome, index);
            }
        }

        public void InitializeGene(IGenome<TGene> genome, int genePosition)
        {
            // Draws uniformly from 0 to Range - 1; with Range 2 the alphabet gets 0 or 1 to
            // convert.
            int newValue = GeneticRandomGenerator.Default.Next(genome.Alphabet.Range);
            genome[genePosition] = genome.Alphabet.ConvertFromInt(newValue);
        }

        #endregion
    }
}
