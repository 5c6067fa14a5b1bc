/*
 * Holds a fixed-length genome in a plain array alongside the alphabet that initializers and
 * mutators use to draw gene values. The indexer reads and writes the array directly, so an
 * out-of-range index throws IndexOutOfRangeException, and both enumerators walk genes in index
 * order. Fitness stays null until some caller assigns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GeneticAlgorithms.Alphabets;

namespace GeneticAlgorithms.Genomes
{
    public class ArrayGenome<TGene> : IGenome<TGene>
    {
        #region Members

        private TGene[] genes;

        private IAlphabet<TGene> alphabet;

        #endregion

        #region Ctor

        public ArrayGenome(IAlphabet<TGene> alphabet, int length)
        {
            // Length is fixed here; every gene starts as default(TGene) until an initializer fills
            // it.
            genes = new TGene[length];
            this.alphabet = alphabet;
        }

        #endregion

        #region IGenome<int> Members

        public TGene this[int index]
        {
            get
            {
                return genes[index];
            }
            set
            {
                genes[index] = value;
            }
        }

        public double? Fitness { get; set; }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return genes.GetEnumerator();
        }

        #endregion

        #region IEnumerable<int> Members

        public IEnumerator<TGene> GetEnumerator()
        {
            foreach (TGene gene in genes)
            {
                yield return gene;
            }
        }

        #endregion
        #region IGenome Members

        public int Length
        {
            get { return genes.Length; }
        }

        public IAlphabet<TGene> Alphabet
        {
            get { return this.alphabet; }
        }

        #endregion

        #region ICloneable

        public object Clone()
        {
            return new ArrayGenome<TGene>(this.Alphabet, this.Length);
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[");
            foreach (TGene i in this.genes)
            {
                sb.Append(i.ToString());
                sb.Append(", ");
            }
            // Drops the trailing separator: genes 1 and 2 build "[1, 2, ", removing the last two
            // characters leaves "[1, 2", and the closing bracket gives "[1, 2]".
            sb.Remove(sb.Length - 2, 2);
            sb.Append("]");

            return sb.ToString();
        }

        #endregion
    }
}
