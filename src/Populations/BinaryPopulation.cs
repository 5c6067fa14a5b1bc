/*
 * Builds a fixed-size population of boolean genomes sharing one length: it supplies a
 * BinaryGenomeFactory for genomeLength and takes the default initializer, roulette selector,
 * simple mater, single-point crossover and flip mutator from FixedSizePopulation.
 */
using GeneticAlgorithms.Alphabets;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Operators.Crossover;
using GeneticAlgorithms.Operators.Fitness;
using GeneticAlgorithms.Operators.Mating;
using GeneticAlgorithms.Operators.Mutation;
using GeneticAlgorithms.Operators.Selection;
using GeneticAlgorithms.Tools;

namespace GeneticAlgorithms.Populations
{
    public class BinaryPopulation : FixedSizePopulation<BinaryGenome,bool>
    {
        public BinaryPopulation(int populationSize, int genomeLength, IFitnessProvider<BinaryGenome,bool> fitnessProvider)
            : base(populationSize, new BinaryGenomeFactory(genomeLength), fitnessProvider)
        { }
    }
}
