/*
 * Checks shared tool helpers: the replaceable default random generator, sorting genomes by
 * fitness, trace output and the collection helpers. Because the class derives from
 * RandomScriptingTests, each instance saves GeneticRandomGenerator.Default when it is built and
 * puts it back on Dispose, so a test can call Script without affecting later tests.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GeneticAlgorithms.Genomes;
using GeneticAlgorithms.Tools;
using Xunit;

namespace GeneticAlgorithms.Tests
{
    public class ToolTests : RandomScriptingTests
    {
        [Fact]
        public void DefaultRandomGeneratorIsReplaceableAndKeepsItsBounds()
        {
            var generator = GeneticRandomGenerator.Default;
            Assert.All(Enumerable.Range(0, 100), i => Assert.InRange(generator.Next(3), 0, 2));
            Assert.DoesNotContain(Enumerable.Range(0, 100), i => generator.NextBool(0));
            Assert.All(Enumerable.Range(0, 100), i => Assert.True(generator.NextBool(1)));

            // The scripted queue holds only 0.25, so the first NextDouble returns exactly that
            // value.
            Script(0.25);
            Assert.Equal(0.25, GeneticRandomGenerator.Default.NextDouble());
        }

        [Fact]
        public void FitnessComparerOrdersGenomesByFitness()
        {
            var genomes = new List<IGenomeBase>
            {
                new BinaryGenome(1) { Fitness = 3.5 },
                new BinaryGenome(1) { Fitness = 1 },
                new BinaryGenome(1) { Fitness = 3.25 },
            };

            genomes.Sort(FitnessComparer.Default);

            // The expected order is ascending fitness: 1, then 3.25, then 3.5.
            Assert.Equal(new double?[] { 1, 3.25, 3.5 }, genomes.Select(g => g.Fitness));
        }

        [Fact]
        public void TraceHelperWritesToTheTraceListeners()
        {
            var writer = new StringWriter();
            var listener = new TextWriterTraceListener(writer);
            Trace.Listeners.Add(listener);
            try
            {
                TraceHelper.Write("Cut points: ");
                TraceHelper.Write(1.5);
                TraceHelper.WriteLine(" gene {0} of {1}", 2, "p1");
                // Flush pushes any buffered text into the StringWriter before it is read.
                listener.Flush();
            }
            finally
            {
                // Trace.Listeners is global, so the listener is removed even if a write throws.
                Trace.Listeners.Remove(listener);
            }

            // Trim drops the line terminator that WriteLine appends.
            Assert.Equal("Cut points: 1.5 gene 2 of p1", writer.ToString().Trim());
        }

        [Fact]
        public void CollectionHelpersVisitAndSetEverySlot()
        {
            var list = new List<int> { 0, 0, 0 };
            list.SetValues(i => i * 10);
            var visited = new List<string>();
            // ForEach passes each item with its index, and after SetValues the slots hold 0, 10
            // and 20.
            list.ForEach((item, i) => visited.Add(i + ":" + item));
            Assert.Equal(new[] { "0:0", "1:10", "2:20" }, visited);

            var genome = new BinaryGenome(3);
            genome.SetValues(true);
            Assert.Equal(new[] { true, true, true }, genome);
        }
    }
}
