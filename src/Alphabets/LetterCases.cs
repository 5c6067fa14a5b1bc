/*
 * Three letter-case choices: lowercase only, uppercase only, or all.
 */
namespace GeneticAlgorithms.Alphabets
{
    public enum LetterCases
    {
        Lowercase,
        Uppercase,
        All
    }

}
