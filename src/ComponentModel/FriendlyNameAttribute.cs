using System;

namespace GeneticAlgorithms.ComponentModel
{
    /// <summary>
    /// Defines the friendly name for a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FriendlyNameAttribute : Attribute
    {
        private readonly string friendlyName;

        public FriendlyNameAttribute(string friendlyName)
        {
            this.friendlyName = friendlyName;
        }

        /// <summary>
        /// Gets the friendly name.
        /// </summary>
        public string FriendlyName
        {
            get { return this.friendlyName; }
        }
    }
}
