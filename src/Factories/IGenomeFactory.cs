namespace GeneticAlgorithms.Factories
{
    /// <summary>
    /// Represents a creator of new genomes.
    /// </summary>
    public interface IGenomeFactory<TGenome>
    {
        /// <summary>
        /// Each call should return a new genome instance.
        /// </summary>
        TGenome CreateGenome();
    }
}
