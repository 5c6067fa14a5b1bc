using System;
using System.Linq;
using GeneticAlgorithms.Alphabets;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Crossover;
using GeneticAlgorithms.Operators.Initialization;
using GeneticAlgorithms.Operators.Mating;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Operators.Selection;
using GeneticAlgorithms.Populations;
using Xunit;

namespace GeneticAlgorithms.Tests
{
    public class OperatorTests : RandomScriptingTests
    {
        /// <summary>
        /// A population whose genome i holds the single gene fitness[i], scored by that gene.
        /// </summary>
        internal static FixedSizePopulation<ArrayGenome<int>, int> PopulationOf(params int[] fitness)
        {
            var population = new FixedSizePopulation<ArrayGenome<int>, int>(
                fitness.Length,
                new CloneableGenomeFactory<ArrayGenome<int>>(new ArrayGenome<int>(new IntAlphabet(), 1)),
                g => g[0]);
            for (int i = 0; i < fitness.Length; i++)
            {
                population[i][0] = fitness[i];
                population[i].Fitness = fitness[i];
            }
            return population;
        }

        internal static ArrayGenome<int> Genome(params int[] genes)
        {
            var genome = new ArrayGenome<int>(new IntAlphabet(), genes.Length);
            genome.SetValues(i => genes[i]);
            return genome;
        }

        private static string Cross(BaseCrossoverOperator<ArrayGenome<int>, int> crossover)
        {
            var children = new[] { Genome(0, 0, 0, 0, 0), Genome(0, 0, 0, 0, 0) };
            crossover.Cross(new[] { Genome(1, 1, 1, 1, 1), Genome(2, 2, 2, 2, 2) }, children);
            return string.Concat(children[0]) + " " + string.Concat(children[1]);
        }

        [Fact]
        public void RouletteSelectsInProportionToFitness()
        {
            var population = PopulationOf(2, 3, 5);
            Script(0.1, 0.3, 0.6, 0.49);

            var selected = new RouletteSelector<ArrayGenome<int>, int>().SelectGenomes(population, 4);

            Assert.Equal(new double?[] { 2, 3, 5, 3 }, selected.Select(g => g.Fitness));
        }

        [Fact]
        public void TournamentKeepsTheFitterOfTwoAndUniformIgnoresFitness()
        {
            var population = PopulationOf(4, 1, 7);
            Script(1, 0, 1, 2, 1, 1, 1);

            var tournament = new TounamentSelector<ArrayGenome<int>, int>().SelectGenomes(population, 3).ToList();
            var uniform = new UniformSelector<ArrayGenome<int>, int>().SelectGenomes(population, 1).ToList();

            Assert.Equal(new double?[] { 4, 7, 1 }, tournament.Select(g => g.Fitness));
            Assert.Equal(1, uniform.Single().Fitness);
        }

        [Fact]
        public void RankingGivesTheLargestShareToTheFittestGenome()
        {
            var population = PopulationOf(3, 7, 1, 9, 0, 5, 8, 2, 6, 4);

            var selected = new RankingSelector<ArrayGenome<int>, int>().SelectGenomes(population, 10).Select(g => g.Fitness.Value).ToList();

            Assert.Equal(new double[] { 9, 9, 9, 8, 8, 8, 7, 7, 7, 6 }, selected);
            Assert.DoesNotContain(0, selected);
        }

        [Fact]
        public void CrossoversSwitchParentsAtTheirCutPoints()
        {
            Script(2);
            Assert.Equal("11222 22111", Cross(new SinglePointCrossover<ArrayGenome<int>, int>()));

            Script(3, 1);
            Assert.Equal("12211 21122", Cross(new DoublePointCrossover<ArrayGenome<int>, int>()));

            Script(0.9, 0.1, 0.9, 0.1, 0.1);
            Assert.Equal("12212 21121", Cross(new UniformCrossover<ArrayGenome<int>, int>()));
        }

        [Fact]
        public void CrossoverRefusesAWrongNumberOfParentsOrChildren()
        {
            var crossover = new SinglePointCrossover<ArrayGenome<int>, int>();

            Assert.Throws<ArgumentException>(() => crossover.Cross(new[] { Genome(1), Genome(2), Genome(3) }, new[] { Genome(0), Genome(0) }));
            Assert.Throws<ArgumentException>(() => crossover.Cross(new[] { Genome(1), Genome(2) }, new[] { Genome(0) }));
        }

        [Fact]
        public void MutatorsChangeNoGeneAtProbabilityZeroAndEveryGeneAtOne()
        {
            var flipped = Genome(0, 0, 0, 0);
            var swapped = Genome(1, 2, 3, 4);
            new FlipMutator<int> { MutationProbability = 0 }.Mutate(flipped);
            new SwapMutator<int> { MutationProbability = 0 }.Mutate(swapped);
            Assert.Equal(new[] { 0, 0, 0, 0 }, flipped);
            Assert.Equal(new[] { 1, 2, 3, 4 }, swapped);

            Script(0, 5, 0, 6, 0, 7, 0, 8);
            new FlipMutator<int> { MutationProbability = 1 }.Mutate(flipped);
            Assert.Equal(new[] { 5, 6, 7, 8 }, flipped);

            Script(0, 3, 0, 2, 0, 2, 0, 2);
            new SwapMutator<int> { MutationProbability = 1 }.Mutate(swapped);
            Assert.Equal(new[] { 4, 3, 1, 2 }, swapped);
        }

        [Fact]
        public void InitializerDrawsFromTheAlphabetAndMaterPairsNeighbours()
        {
            var genome = new ArrayGenome<char>(new LettersAlphabet(LetterCases.Uppercase), 50);
            new SimpleInitializer<char>().Initialize(genome);
            Assert.All(genome, c => Assert.InRange(c, 'A', 'Z'));

            var genomes = new[] { Genome(1), Genome(2), Genome(3), Genome(4), Genome(5) };
            var pairs = new SimpleMater<ArrayGenome<int>, int>().Mate(genomes).Select(p => p[0][0] + "-" + p[1][0]).ToList();
            Assert.Equal(new[] { "1-2", "3-4" }, pairs);
        }
    }
}
