using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GeneticAlgorithms.Alphabets;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Crossover;
using GeneticAlgorithms.Operators.Fitness;
using GeneticAlgorithms.Operators.Initialization;
using GeneticAlgorithms.Operators.Mating;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Operators.Selection;
using GeneticAlgorithms.Populations;
using Xunit;

namespace GeneticAlgorithms.Tests
{
    public class GeneticAlgorithmTests : RandomScriptingTests
    {
        private static double CountTrue(BinaryGenome genome)
        {
            return genome.Count(b => b);
        }

        [Fact]
        public void BinaryGeneticAlgorithmEvolvesTowardsTheDesiredFitness()
        {
            var ga = new GeneticAlgorithm(30, 12, CountTrue, new GAConfigurationBase(10, 500, null, false, null));

            ga.Evolve();

            var best = (BinaryGenome)ga.GetBest();
            Assert.Equal(GARunStatus.Stopped, ga.Status.RunStatus);
            Assert.True(ga.Status.BestFitness >= 10);
            Assert.Equal(ga.Status.BestFitness, best.Fitness);
            Assert.Equal(CountTrue(best), best.Fitness);
        }

        [Fact]
        public void AnyGenomeEvolvesWithTheOperatorsTheCallerPicks()
        {
            var population = new FixedSizePopulation<ArrayGenome<char>, char>(
                40,
                new CloneableGenomeFactory<ArrayGenome<char>>(new ArrayGenome<char>(new LettersAlphabet(LetterCases.Uppercase), 4)),
                new LettersInPlace("GGGG"),
                new SimpleInitializer<char>(),
                new TounamentSelector<ArrayGenome<char>, char>(),
                new SimpleMater<ArrayGenome<char>, char>(),
                new UniformCrossover<ArrayGenome<char>, char>(),
                new FlipMutator<char> { MutationProbability = 0.05 });
            population.EliteSize = 2;
            var ga = new GeneticAlgorithm<ArrayGenome<char>, char>(population, new GAConfigurationBase(4, 1000, null, false, null));

            ga.Evolve();

            Assert.Equal("GGGG", new string(ga.Population.GetBest().ToArray()));
        }

        [Fact]
        public void DefaultConfigurationIsSharedAndStopsAtItsGenerationLimit()
        {
            var ga = new GeneticAlgorithm(4, 4, g => 0);

            ga.Evolve();

            Assert.Same(GAConfigurationBase.Default, ga.Configuration);
            Assert.Equal(1000, ga.Status.Generation);
        }

        [Fact]
        public void MaxGenerationsStopsEvolutionAndANullDesiredFitnessIsIgnored()
        {
            var ga = new GeneticAlgorithm(10, 8, g => 8, new GAConfigurationBase(null, 5, null, false, null));

            ga.Evolve();

            Assert.Equal(5, ga.Status.Generation);
        }

        [Fact]
        public void DesiredFitnessIsCheckedBeforeTheFirstStep()
        {
            var ga = new GeneticAlgorithm(10, 8, g => 3, new GAConfigurationBase(3.0));

            ga.Evolve();

            Assert.Equal(0, ga.Status.Generation);
            Assert.Equal(GARunStatus.Stopped, ga.Status.RunStatus);
        }

        [Fact]
        public void MaxMillisecondsStopsEvolutionWhenNoGenerationLimitIsSet()
        {
            var ga = new GeneticAlgorithm(4, 4, g => { Thread.Sleep(1); return 1; }, new GAConfigurationBase(null, null, 50, false, null));

            ga.Evolve();

            Assert.True(ga.Status.Generation > 0);
            Assert.True(ga.Status.ElapsedTime >= TimeSpan.FromMilliseconds(50));
            Assert.True(ga.Status.ElapsedTime < TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void MinGenerationVarianceStopsOnceTheAveragesOfTwoGenerationsAgree()
        {
            var ga = new GeneticAlgorithm(20, 8, g => 1, new GAConfigurationBase(null, 1000, null, true, 0.0001));
            Assert.Null(ga.Status.GenerationVariance);

            ga.Evolve();

            Assert.InRange(ga.Status.Generation, 1, 10);
            Assert.Equal(0, ga.Status.GenerationVariance);

            ga.Initialize();
            Assert.Null(ga.Status.GenerationVariance);
        }

        [Fact]
        public void SteppingMovesTheRunStatusAndCancelStopsEvolve()
        {
            var ga = new GeneticAlgorithm(10, 8, CountTrue, new GAConfigurationBase(100));
            Assert.Equal(GARunStatus.Initialized, ga.Status.RunStatus);

            ga.DoStep();
            Assert.Equal(GARunStatus.Stepped, ga.Status.RunStatus);
            Assert.Equal(1, ga.Status.Generation);

            var seen = new List<GARunStatus>();
            ga.Stepped += (sender, e) =>
            {
                seen.Add(ga.Status.RunStatus);
                e.Cancel = ga.Status.Generation == 4;
            };
            ga.Evolve();

            Assert.Equal(new[] { GARunStatus.Running, GARunStatus.Running, GARunStatus.Running }, seen);
            Assert.Equal(4, ga.Status.Generation);
            Assert.Equal(GARunStatus.Stopped, ga.Status.RunStatus);
        }

        [Fact]
        public void ANormalStopRaisesOneLastSteppedEventWithStatusStopped()
        {
            var ga = new GeneticAlgorithm(10, 8, CountTrue, new GAConfigurationBase(2));
            var seen = new List<GARunStatus>();
            ga.Stepped += (sender, e) => seen.Add(ga.Status.RunStatus);

            ga.Evolve();

            Assert.Equal(new[] { GARunStatus.Running, GARunStatus.Running, GARunStatus.Stopped }, seen);
        }

        [Fact]
        public void StatusDescribesThePopulationAfterEachStep()
        {
            var ga = new GeneticAlgorithm(12, 10, CountTrue, new GAConfigurationBase(3));

            ga.DoStep();

            var fitness = ga.Population.Select(g => g.Fitness.Value).ToArray();
            var average = fitness.Average();
            Assert.Equal(1, ga.Status.Generation);
            Assert.Equal(12, ga.Status.PopSize);
            Assert.Equal(fitness.Max(), ga.Status.BestFitness);
            Assert.Equal(average, ga.Status.AverageFitness, 10);
            Assert.Equal(Math.Sqrt(fitness.Average(f => (f - average) * (f - average))), ga.Status.Variance, 10);

            ga.Evolve();
            Assert.True(ga.Status.ElapsedTime > TimeSpan.Zero);
        }

        [Theory]
        [InlineData(0.0, new double[] { 1, 0, 1, 0, 1, 0 })]
        [InlineData(1.0, new double[] { 0, 1, 1, 0 })]
        [InlineData(2.0 / 3, new double[] { 0, 0, 0, 1, 1, 1 })]
        public void DiversityIsTheShareOfDifferingGenesOverEveryPairOfGenomes(double diversity, double[] genes)
        {
            Script(genes);

            var ga = new GeneticAlgorithm(genes.Length / 2, 2, CountTrue, new GAConfigurationBase(3));

            Assert.Equal(diversity, ga.Status.Diversity, 10);
        }

        [Fact]
        public void ElitismNeverLosesTheBestGenome()
        {
            var population = new BinaryPopulation(10, 16, new CountTrueProvider());
            population.EliteSize = 1;
            var ga = new GeneticAlgorithm<BinaryGenome, bool>(population, new GAConfigurationBase(100));

            for (int i = 0; i < 30; i++)
            {
                var best = ga.Population.GetBest();
                ga.DoStep();
                Assert.True(ga.Status.BestFitness >= best.Fitness);
            }
        }

        private class CountTrueProvider : IFitnessProvider<BinaryGenome, bool>
        {
            public double CalculateFitness(BinaryGenome genome)
            {
                return CountTrue(genome);
            }
        }

        private class LettersInPlace : IFitnessProvider<ArrayGenome<char>, char>
        {
            private readonly string word;

            public LettersInPlace(string word)
            {
                this.word = word;
            }

            public double CalculateFitness(ArrayGenome<char> genome)
            {
                return word.Where((c, i) => genome[i] == c).Count();
            }
        }
    }
}
