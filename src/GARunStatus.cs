namespace GeneticAlgorithms
{
    /// <summary>
    /// Defines the states of <see cref="IGeneticAlgorithm" />.
    /// </summary>
    public enum GARunStatus
    {
        /// <summary>
        /// The G.A. was created, but it has not been initialized.
        /// </summary>
        Created,

        /// <summary>
        /// The G.A. was initialized, but it is not running yet.
        /// </summary>
        Initialized,

        /// <summary>
        /// The G.A. is running.
        /// </summary>
        Running,

        /// <summary>
        /// The G.A. has evolved a step (single). You may call for another evolution step.
        /// </summary>
        Stepped,

        /// <summary>
        /// The G.A. has stopped evolution (i.e., it stopped running).
        /// </summary>
        Stopped
    }
}
