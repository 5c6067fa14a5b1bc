using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using GeneticAlgorithms.Alphabets;

namespace GeneticAlgorithms.Genomes
{
    /// <summary>
    /// Members of a genome that can be read without knowing its gene type.
    /// </summary>
    public interface IGenomeBase
    {
        /// <summary>
        /// Gets or sets this genome's fitness.
        /// </summary>
        double? Fitness { get; set; }

        /// <summary>
        /// Gets the number of genes in this genome.
        /// </summary>
        int Length { get; }
    }

    /// <summary>
    /// Implementers must supply Clone; the shown implementations differ in whether they copy genes.
    /// </summary>
    public interface IGenome<TGene> : IGenomeBase, IEnumerable<TGene>, ICloneable
    {
        /// <summary>
        /// Gets or sets the value of the gene at the specified position.
        /// </summary>
        /// <param name="index">Zero-based index from which we want to read the value.</param>
        TGene this[int index] { get; set; }

        /// <summary>
        /// Gets the alphabet associated to the genes in this genome.
        /// </summary>
        IAlphabet<TGene> Alphabet { get; }
    }
}
