/*
 * Adapts a plain delegate into an IFitnessProvider so a lambda can serve as the fitness function;
 * CalculateFitness just forwards the genome to it and returns its result.
 */
using System;

namespace GeneticAlgorithms.Operators.Fitness
{
    internal class FitnessLambdaWrapper<TGenome, TGene> : IFitnessProvider<TGenome, TGene>
        where TGenome : Genomes.IGenome<TGene>
    {
        private Func<TGenome, double> calculateFitness;

        public FitnessLambdaWrapper(Func<TGenome, double> calculateFitness)
        {
            this.calculateFitness = calculateFitness;
        }

        public double CalculateFitness(TGenome genome)
        {
            return this.calculateFitness(genome);
        }
    }
}
