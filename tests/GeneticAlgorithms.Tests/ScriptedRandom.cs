using System;
using System.Collections.Generic;
using GeneticAlgorithms.Tools;
using Xunit;

// GeneticRandomGenerator.Default is shared, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeneticAlgorithms.Tests
{
    /// <summary>
    /// Hands out the numbers a test scripts, in order: Next returns them as whole numbers and
    /// NextBool(p) is true when the next number is below p.
    /// </summary>
    internal class ScriptedRandom : IGeneticRandomGenerator
    {
        private readonly Queue<double> values;

        public ScriptedRandom(params double[] values)
        {
            this.values = new Queue<double>(values);
        }

        public int Next() { return (int)values.Dequeue(); }

        public int Next(int maxValue) { return (int)values.Dequeue(); }

        public double NextDouble() { return values.Dequeue(); }

        public bool NextBool(double probability) { return values.Dequeue() < probability; }

        public bool NextBool() { return NextBool(0.5); }
    }

    /// <summary>
    /// Base for tests that script GeneticRandomGenerator.Default; the real one is put back after
    /// each test.
    /// </summary>
    public abstract class RandomScriptingTests : IDisposable
    {
        private readonly IGeneticRandomGenerator original = GeneticRandomGenerator.Default;

        internal static void Script(params double[] values)
        {
            GeneticRandomGenerator.Default = new ScriptedRandom(values);
        }

        public void Dispose()
        {
            GeneticRandomGenerator.Default = original;
        }
    }
}
