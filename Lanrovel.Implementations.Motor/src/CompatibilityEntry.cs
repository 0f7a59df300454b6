/*
 * Holds a fixed name and category pair for one entry of the motor compatibility table; the
 * internal constructor sets both values once and nothing changes them afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Engineering;
using Lanrovel.Model.Motor;
using Lanrovel.Services.Motor;
using DorsaVo;

namespace Lanrovel.Implementations.Motor
{
    /// <summary>
    /// Entry in the compatibility table with motors.
    /// </summary>
    internal class CompatibilityEntry : ICompatibilityEntry
    {
        public string Name { get; }

        public Category Category { get; }

        internal CompatibilityEntry(string name, Category category)
        {
            this.Name = name;
            this.Category = category;
        }
    }
}
