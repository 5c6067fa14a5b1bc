using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;
using System;
using System.Globalization;

namespace GeneticAlgorithms.Operators.Crossover
{
    /// <summary>
    /// Defines a base crossover operator
    /// </summary>
    /// <typeparam name="TGenome">The type of genome.</typeparam>
    /// <typeparam name="TGene">The type of the gene.</typeparam>
    public abstract class BaseCrossoverOperator<TGenome, TGene> : IGeneticCrossover<TGenome, TGene>
        where TGenome : IGenome<TGene>
    {
        /// <summary>
        /// Determines if the crossovering should be switched according to the current position of the string being crossovered
        /// </summary>
        /// <param name="currentPos">The current position.</param>
        /// <returns></returns>
        protected abstract bool ShouldSwitch(int currentPos);

        /// <summary>
        /// Gets the genomes cardinality to which the operator can be applied.
        /// </summary>
        /// <value>The cardinality.</value>
        public virtual int Cardinality
        {
            get { return 2; }
        }

        /// <summary>
        /// Combines the input genomes to produce child genomes.
        /// </summary>
        /// <param name="parents">The parent genomes.</param>
        /// <param name="children">The children to produce.</param>
        /// <exception cref="ArgumentException"></exception>
        public virtual void Cross(TGenome[] parents, TGenome[] children)
        {
            // Exactly Cardinality parents and children are needed. The loop below uses only the
            // first two of each.
            ChechCardinality(parents, children);

            var first = true;

            // The length comes from the first parent. The second parent and both children must be
            // at least this long.
            var length = parents[0].Length;
            Init(length);

            TraceHelper.WriteLine("Crossover:");
            TraceHelper.Write("Cut points: ");
            
            for (int i = 0; i < length; i++)
            {
                // Each switch swaps which parent feeds which child from this position on. Without
                // a switch, child 0 copies parent 0 exactly.
                if (ShouldSwitch(i))
                {
                    first = !first;
                    TraceHelper.Write(i);
                }
                if (first)
                {
                    children[0][i] = parents[0][i];
                    children[1][i] = parents[1][i];
                }
                else
                {
                    children[1][i] = parents[0][i];
                    children[0][i] = parents[1][i];
                }
            }
            TraceHelper.WriteLine(string.Empty);
            TraceHelper.WriteLine("p1: {0}", parents[0]);
            TraceHelper.WriteLine("p2: {0}", parents[1]);
            TraceHelper.WriteLine("c1: {0}", children[0]);
            TraceHelper.WriteLine("c2: {0}", children[1]);
        }

        protected void ChechCardinality(TGenome[] parents, TGenome[] children)
        {
            if (parents.Length != Cardinality || children.Length != Cardinality)
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                    "Wrong cardinality for the parents or children array. Expected length: {0}\nReceived length:\n parents:{1}\nchildren:{2}",
                    Cardinality, parents.Length, children.Length));
            }
        }

        /// <summary>
        /// Called once per Cross before the loop, so cut points can be drawn again for each pair.
        /// </summary>
        protected virtual void Init(int maximumIndex)
        { }
    }

    public class DoublePointCrossover<TGenome, TGene> : BaseCrossoverOperator<TGenome, TGene> 
        where TGenome : IGenome<TGene>
    {
        int cutPoint1, cutPoint2;

        protected override bool ShouldSwitch(int currentPos)
        {
            return currentPos == cutPoint1 || currentPos == cutPoint2;
        }

        /// <summary>
        /// The cut points lie in [0, length). If both are equal, there is one switch and the result
        /// is a single-point cross. If one is 0, the whole prefix is swapped.
        /// </summary>
        protected override void Init(int maximumIndex)
        {
            cutPoint1 = GeneticRandomGenerator.Default.Next(maximumIndex);
            cutPoint2 = GeneticRandomGenerator.Default.Next(maximumIndex);
        }
    }
}
