/*
 * Stores a genome of boolean genes in a BitArray, with its own BinaryAlphabet instance for gene
 * conversion. Clone goes through a private constructor that copies the bit array, so the copy's
 * genes can change without touching the source, while its Fitness starts null. GetBytes packs the
 * genes into bytes, least significant bit first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GeneticAlgorithms.Alphabets;

namespace GeneticAlgorithms.Genomes
{
    public class BinaryGenome : IGenome<bool>
    {
        #region Members

        private readonly BitArray genes;

        #endregion

        #region Constructors

        public BinaryGenome(int length)
        {
            // A new BitArray starts all false, so a new genome is all zeros.
            this.genes = new BitArray(length);
            this.Alphabet = new BinaryAlphabet();
        }

        private BinaryGenome(BitArray genes)
        {
            this.genes = new BitArray(genes);
            this.Alphabet = new BinaryAlphabet();
        }

        #endregion

        #region IGenome Members

        public IEnumerator<bool> GetEnumerator()
        {
            foreach (bool gene in genes)
            {
                yield return gene;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.genes.GetEnumerator();
        }

        public double? Fitness { get; set; }

        public int Length
        {
            get { return this.genes.Length; }
        }

        public object Clone()
        {
            return new BinaryGenome(this.genes);
        }

        public IAlphabet<bool> Alphabet
        {
            get;
            private set;
        }

        /// <summary>
        /// Retorna o valor do gene na posição especificada (algoritmos little-endian).
        /// </summary>
        /// <param name="index">Posição do gene que se deseja aceder.</param>
        public bool this[int index]
        {
            get
            {
                return this.genes[index];
            }
            set
            {
                this.genes[index] = value;
            }
        }

        #endregion

        public byte[] GetBytes()
        {
            int bitPerByte = 8;

            // Rounds up so leftover genes still get a byte: 10 genes give ceil(10 / 8) = 2 bytes.
            int byteCount = (int)Math.Ceiling((double)this.Length / bitPerByte);
            byte[] bytes = new byte[byteCount];

            //Read off one gene at a time and build the return array
            int geneIndex = 0;
            for (int i = 0; i < byteCount; i++)
            {
                byte currentByte = 0;
                for (int j = 0; j < bitPerByte; j++)
                {
                    //if the current bit is 1, turn it on
                    if (geneIndex < this.Length && this.genes[geneIndex])
                        currentByte |= (byte)(1 << j);

                    //next gene
                    geneIndex++;
                }
                bytes[i] = currentByte;
            }

            return bytes;
        }
    }
}
