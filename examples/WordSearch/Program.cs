using System;
using System.Linq;
using GeneticAlgorithms;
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

namespace WordSearch
{
    /// <summary>
    /// Evolves the word given on the command line, letter by letter.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: dotnet run --project examples/WordSearch -- <word>");
                return 1;
            }

            string word = args[0];
            var population = new FixedSizePopulation<ArrayGenome<char>, char>(
                100,
                new CloneableGenomeFactory<ArrayGenome<char>>(
                    new ArrayGenome<char>(new LettersAlphabet(LetterCases.All), word.Length)),
                new LettersInPlace(word),
                new SimpleInitializer<char>(),
                new TounamentSelector<ArrayGenome<char>, char>(),
                new SimpleMater<ArrayGenome<char>, char>(),
                new SinglePointCrossover<ArrayGenome<char>, char>(),
                new FlipMutator<char> { MutationProbability = 0.02 });
            population.EliteSize = 2;

            var ga = new GeneticAlgorithm<ArrayGenome<char>, char>(
                population, new GAConfigurationBase(word.Length, 1000, null, false, null));
            ga.Stepped += (sender, e) =>
            {
                if (ga.Status.RunStatus == GARunStatus.Running && ga.Status.Generation % 10 == 0)
                {
                    Console.WriteLine("Generation {0}: best {1}, average {2:F2}",
                        ga.Status.Generation, ga.Status.BestFitness, ga.Status.AverageFitness);
                }
            };
            ga.Evolve();

            var best = ga.Population.GetBest();
            Console.WriteLine("Best genome: {0} (fitness {1}, generation {2})",
                new string(best.ToArray()), best.Fitness, ga.Status.Generation);
            return 0;
        }

        /// <summary>
        /// Counts the letters that already stand in their place.
        /// </summary>
        private class LettersInPlace : IFitnessProvider<ArrayGenome<char>, char>
        {
            private readonly string word;

            public LettersInPlace(string word)
            {
                this.word = word;
            }

            public double CalculateFitness(ArrayGenome<char> genome)
            {
                return word.Where((letter, i) => genome[i] == letter).Count();
            }
        }
    }
}
