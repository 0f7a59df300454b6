/*
 * Picks, from every IMutingStrategy export that MEF supplies, the one whose Name equals the
 * Implementation text of the strategy entry the safety option description holds under
 * "MutingStrategy".
 */
namespace Lanrovel.Safety.MutingInputStates
{
    using Lanrovel.Safety.Model;
    using Strategies;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;

    [Export(typeof(IMutingManager))]
    internal class MutingManager : IMutingManager
    {
        [ImportMany]
        private IEnumerable<IMutingStrategy> MutingStrategies;

        public IMutingStrategy GetMutingStrategy(ISafetyOptionDescription safetyOptionDescription)
        {
            if (this.MutingStrategies != null && safetyOptionDescription != null)
            {
                ISafetyOptionStrategy strategy = safetyOptionDescription.GetStrategy(this.StrategyName);
                if (strategy != null)
                {
                    // The first match wins, compared ordinally and case-sensitively. Null is
                    // returned when no export has that exact name, when the description is null,
                    // or when it has no such entry.
                    return this.MutingStrategies.FirstOrDefault(ts => strategy.Implementation.Equals(ts.Name, System.StringComparison.Ordinal));
                }
            }
            return null;
        }

        public string StrategyName => "MutingStrategy";
    }
}
