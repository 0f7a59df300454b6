namespace Lanrovel.FunctionStrategies.Device
{
    using System;
    using global::Engineering.ComponentModel.FunctionStrategies;

    /// <summary>
    /// A device add-in's function strategy that writes a device's firmware version the way its
    /// information panel shows it.
    /// </summary>
    public interface IGetVersionForInfoPanelExtension : IFunctionStrategy
    {
        string GetVersionForInfoPanel(string encodedType, Version version);
    }
}
