using System.Collections.Generic;
using System.ComponentModel.Composition;
using Lanrovel.Safety.Model;
using System.Linq;
using System;

namespace Lanrovel.Safety.ParametersetManager
{
    /// <summary>
    /// This class is export and search formatter. This is the entry gate for formatting.
    /// </summary>
    [Export]
    internal class FormatManager
    {
        /// <summary>
        /// Strategy key used to look up the formatter implementation.
        /// </summary>
        private readonly string StrategyName = "BinaryFormatter";

        /// <summary>
        /// Gets or sets the all formatters registered for use.
        /// </summary>
        [ImportMany(typeof(IFormatter))]
        public IEnumerable<IFormatter> Formatters { get; set; }

        /// <summary>
        /// Gets or sets the export formatters.
        /// </summary>
        [ImportMany(typeof(IExportFormatter))]
        public IEnumerable<IExportFormatter> ExportFormatters { get; set; }

        /// <summary>
        /// Method which fetches the apt formatter based on ISafetyOptionDescription
        /// </summary>
        /// <returns>The matching formatter, or null if none is found</returns>
        public virtual IFormatter GetFormatter(ISafetyOptionDescription safetyOptionDescription)
        {
            // Formatters stays null until MEF composition fills it. A null description also yields
            // null.
            if (this.Formatters != null && safetyOptionDescription != null)
            {
                // The description names the implementation under the "BinaryFormatter" strategy
                // key. No strategy means no formatter.
                var strategy = safetyOptionDescription.GetStrategy(StrategyName);
                if (null != strategy)
                {
                    // Compared ordinally and case-sensitively with formatter Name. If several
                    // formatters share a name, the first one enumerated wins.
                    return this.Formatters.FirstOrDefault(formatter =>
                        strategy.Implementation.Equals(formatter.Name, StringComparison.Ordinal));
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the export formatter.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns></returns>
        public virtual IExportFormatter GetExportFormatter(string format)
        {
            if (this.ExportFormatters == null)
            {
                return null;
            }

            // A null format never matches, so null is returned. The comparison is ordinal and
            // case-sensitive.
            return ExportFormatters.FirstOrDefault(formatter => format != null && format.Equals(formatter.Name));
        }
    }
}
