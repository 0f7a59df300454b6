/*
 * Contract for choosing the muting strategy that a safety option description names under
 * StrategyName.
 */
namespace Lanrovel.Safety.MutingInputStates
{
    using Lanrovel.Safety.Model;
    using Strategies;

    public interface IMutingManager
    {
        string StrategyName { get; }

        IMutingStrategy GetMutingStrategy(ISafetyOptionDescription safetyOptionDescription);
    }
}
