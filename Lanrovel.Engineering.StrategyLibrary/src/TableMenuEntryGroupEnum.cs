namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The menu groups the SliceIO identification builds for its modules; each value is the menu
    /// index its group has in <see cref="IdExtSliceIO"/>.
    /// </summary>
    internal enum TableMenuEntryGroupEnum
    {
        DigitalInput = 1,
        DigitalOutput = 2,
        AnalogInput = 3,
        AnalogOutput = 4,
        Counter = 5,
        OptionModule = 6,
        ModuleConfiguration = 7
    }
}
