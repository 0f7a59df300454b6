namespace Lanrovel.Gui.Information
{
    using System.Collections.Generic;
    using global::Engineering.ComponentModel.FunctionStrategies;

    /// <summary>
    /// A device add-in's function strategy that tells what is wrong with the description of the
    /// device in its context.
    /// </summary>
    public interface IDeviceDescriptionStatusExtension : IFunctionStrategy
    {
        ICollection<IWarningSection> WarningSections { get; }
    }
}
