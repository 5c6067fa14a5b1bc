#region Using Directives

using System;
using System.Globalization;

using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Factories;
using GeneticAlgorithms.Tools;

#endregion

namespace GeneticAlgorithms.Operators
{
    /// <summary>
    /// Represents the base class for implementing crossover operators.
    /// </summary>
    public abstract class BaseCrossoverOperator<TGene> : IGeneticCrossover<TGene>
    {
        private Random randomGenerator;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        protected BaseCrossoverOperator()
		{
            randomGenerator = new Random();
		}

        /// <summary>
        /// Defines if crossover should switch at this position.
        /// </summary>
        /// <param name="pos">Position in genome</param>
        protected abstract bool ShouldSwitch(int pos);

        protected Random RandomGenerator
        {
            get
            {
                return randomGenerator;
            }
        }

        /// <summary>
        /// Gets the cardinality of the the crossover, which normally
        /// is 2 since the operator operates on two chromosomes.
        /// </summary>
        public virtual int Cardinality
        {
            get
            {
                return 2;
            }
        }

        private void CheckCardinality(IGenome<TGene>[] parents, IGenome<TGene>[] children)
        {
            // Both arrays must match the operator's cardinality exactly, or the cross is rejected
            // before any gene is copied.
            if (parents.Length != Cardinality || children.Length != Cardinality)
            {
                throw new ArgumentException(
                    String.Format(
                        CultureInfo.CurrentCulture,
                        "Wrong cardinality for the parents or children array. Expected length: {0}\nReceived length:\n parents:{1}\n children:{2}",
                        Cardinality,
                        parents.Length,
                        children.Length
                    )
                );
            }
        }

        /// <summary>
        /// Generates two childs from two parents.
        /// </summary>
        /// <remarks>
        /// To change the crossover operator, override <see cref="ShouldSwitch"/>.
        /// </remarks>
        public virtual void Cross(IGenome<TGene>[] parents, IGenome<TGene>[] children)
        {
            CheckCardinality(parents, children);

            // Should crossover happen at the current position.
            bool switchFlag = true;

            // Size of the Genome
            int max = parents[0].Length;

            // Lets subclasses pick cut points once per cross, before genes are visited.
            Init(max);

            TraceHelper.WriteLine("Crossover:");

            TraceHelper.Write("Cut points: ");

            // Go over the genes
            for (int i = 0; i < max; i++)
            {
                // Should we switch at this gene?
                if (ShouldSwitch(i))
                {
                    // Each switch point toggles which parent feeds which child from here on. Since
                    // the flag starts true and is toggled at position 0 if a cut falls there, a
                    // cut at 0 swaps from the very first gene.
                    switchFlag = !switchFlag;
                    TraceHelper.Write(i);
                }

                // copy both genes
                // depending on whether crossing should happen or not.
                if (switchFlag)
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

            TraceHelper.WriteLine(String.Empty);
            TraceHelper.WriteLine("p1: {0}", parents[0]);
            TraceHelper.WriteLine("p2: {0}", parents[1]);
            TraceHelper.WriteLine("c1: {0}", children[0]);
            TraceHelper.WriteLine("c2: {0}", children[1]);
        }

        /// <summary>
        /// Initializes the  the Crossover Operator.
        /// </summary>
        protected virtual void Init(int max)
        {
        }

    }
}
