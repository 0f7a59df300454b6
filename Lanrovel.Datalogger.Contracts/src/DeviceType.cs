namespace Lanrovel.Datalogger.Contracts.Model
{
    #region Device Type Enum

    /// <summary>
    /// NonDeterminable is used when the device kind cannot be classified.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// IO Device
        /// </summary>
        IODevice,
        /// <summary>
        /// Non IO Device
        /// </summary>
        NonIODevice,
        /// <summary>
        /// Hybrid Device
        /// </summary>
        HybridDevice,
        /// <summary>
        /// Non determinable
        /// </summary>
        NonDeterminable,
        FunctionModul = IODevice, LustSDrive = NonIODevice,

        // The datalogger adapters' kinds of a device by its parameters: none, code parameters only,
        // index parameters only, or both.
        NoCodeIndexParameters = NonDeterminable + 1, Static, IndexParameters, Dynamic
    }

    #endregion
}
