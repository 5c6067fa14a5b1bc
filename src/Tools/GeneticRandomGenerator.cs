/*
 * Wraps System.Random behind IGeneticRandomGenerator and exposes a replaceable shared Default that
 * the operators draw from, so assigning a seeded or scripted generator changes every operator's
 * randomness.
 */
using System;

namespace GeneticAlgorithms.Tools
{
    public class GeneticRandomGenerator : IGeneticRandomGenerator
    {
        #region Instance

        private static IGeneticRandomGenerator defaultInstance = new GeneticRandomGenerator();

        public static IGeneticRandomGenerator Default
        {
            get { return defaultInstance; }
            set { defaultInstance = value; }
        }

        /// <summary>
        /// System.Random is not built for concurrent use, so calls through one instance should come
        /// from one thread at a time.
        /// </summary>
        private Random random = new Random();

        #endregion

        #region IGeneticRandomGenerator Members

        public int Next()
        {
            return random.Next();
        }

        public int Next(int maxValue)
        {
            return random.Next(maxValue);
        }

        public double NextDouble()
        {
            return random.NextDouble();
        }

        public bool NextBool(double probability)
        {
            return random.NextDouble() < probability;
        }

        public bool NextBool()
        {
            return NextBool(0.5);
        }

        #endregion
    }
}
