using System;
using System.Collections.Generic;
using System.Linq;
using GeneticAlgorithms.Alphabets;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;
using Xunit;

namespace GeneticAlgorithms.Tests
{
    public class AlphabetAndGenomeTests
    {
        [Fact]
        public void AlphabetsMapTheirRangeAndRefuseValuesPastIt()
        {
            var binary = new BinaryAlphabet();
            Assert.Equal(2, binary.Range);
            Assert.False(binary.ConvertFromInt(0));
            Assert.True(binary.ConvertFromInt(1));
            Assert.Throws<ArgumentOutOfRangeException>(() => binary.ConvertFromInt(2));

            Assert.Equal(int.MaxValue, new IntAlphabet().Range);
            Assert.Equal(12345, new IntAlphabet().ConvertFromInt(12345));

            Assert.Equal(int.MaxValue, new ConvertibleAlphabet<long>().Range);
            Assert.Equal(7L, new ConvertibleAlphabet<long>().ConvertFromInt(7));
            Assert.Equal("42", new ConvertibleAlphabet<string>().ConvertFromInt(42));
            Assert.Throws<OverflowException>(() => new ConvertibleAlphabet<byte>().ConvertFromInt(256));
        }

        [Fact]
        public void LettersAlphabetCoversTheCaseItIsGiven()
        {
            var lower = new LettersAlphabet(LetterCases.Lowercase);
            var upper = new LettersAlphabet(LetterCases.Uppercase);
            var all = new LettersAlphabet(LetterCases.All);

            Assert.Equal(26, lower.Range);
            Assert.Equal("az", new string(new[] { lower.ConvertFromInt(0), lower.ConvertFromInt(25) }));
            Assert.Equal("AZ", new string(new[] { upper.ConvertFromInt(0), upper.ConvertFromInt(25) }));
            Assert.Equal(52, all.Range);
            Assert.Equal("AZaz", new string(new[] { 0, 25, 26, 51 }.Select(all.ConvertFromInt).ToArray()));
            Assert.Throws<ArgumentOutOfRangeException>(() => lower.ConvertFromInt(26));
            Assert.Throws<ArgumentOutOfRangeException>(() => all.ConvertFromInt(52));
        }

        [Fact]
        public void AggregatedAlphabetLaysItsAlphabetsEndToEnd()
        {
            var letters = new AggregatedAlphabet<char>(new[] { new LettersAlphabet(LetterCases.Lowercase), new LettersAlphabet(LetterCases.Uppercase) });
            Assert.Equal(52, letters.Range);
            Assert.Equal('c', letters.ConvertFromInt(2));
            Assert.Equal('B', letters.ConvertFromInt(27));
            Assert.Throws<ArgumentOutOfRangeException>(() => letters.ConvertFromInt(52));
        }

        [Fact]
        public void BinaryGenomePacksGeneZeroIntoTheLowestBitOfTheFirstByte()
        {
            var genome = new BinaryGenome(10);
            genome[0] = true;
            genome[2] = true;
            genome[9] = true;

            Assert.Equal(new byte[] { 0x05, 0x02 }, genome.GetBytes());
        }

        [Fact]
        public void GenomesPrintAndCloneAsDocumented()
        {
            var binary = new BinaryGenome(3) { Fitness = 2 };
            binary[1] = true;
            var binaryClone = (BinaryGenome)binary.Clone();
            Assert.Equal(new[] { false, true, false }, binaryClone);
            Assert.Null(binaryClone.Fitness);

            var alphabet = new IntAlphabet();
            var array = new ArrayGenome<int>(alphabet, 3) { Fitness = 1 };
            array.SetValues(i => i + 1);
            Assert.Equal("[1, 2, 3]", array.ToString());
            var arrayClone = (ArrayGenome<int>)array.Clone();
            Assert.Equal(new[] { 0, 0, 0 }, arrayClone);
            Assert.Same(alphabet, arrayClone.Alphabet);
            Assert.Null(arrayClone.Fitness);
        }

        [Fact]
        public void FactoriesCreateANewGenomeEachCall()
        {
            var binary = new BinaryGenomeFactory(6);
            Assert.Equal(6, binary.CreateGenome().Length);
            Assert.NotSame(binary.CreateGenome(), binary.CreateGenome());

            var prototype = new ArrayGenome<char>(new LettersAlphabet(LetterCases.All), 4);
            var cloning = new CloneableGenomeFactory<ArrayGenome<char>>(prototype);
            var created = cloning.CreateGenome();
            Assert.NotSame(prototype, created);
            Assert.Equal(4, created.Length);

            var plain = new DefaultGenomeFactory<List<bool>>();
            Assert.NotSame(plain.CreateGenome(), plain.CreateGenome());
        }
    }
}
