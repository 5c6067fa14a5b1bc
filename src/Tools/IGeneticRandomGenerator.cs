using System.Linq;

namespace GeneticAlgorithms.Tools
{
    public interface IGeneticRandomGenerator
    {
        /// <summary>
        /// Generates a random number.
        /// </summary>
        int Next();

        /// <summary>
        /// Generates a random number between 0 and the max value (not inclusive).
        /// </summary>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        int Next(int maxValue);

        /// <summary>
        /// Retrieves a random number ranging from [0, 1)
        /// </summary>
        double NextDouble();

        /// <summary>
        /// True with the given chance, which should be between 0 and 1.
        /// </summary>
        bool NextBool(double probability);

        /// <summary>
        /// A fair coin: 50% true.
        /// </summary>
        bool NextBool();
    }
}
