namespace Lanrovel.Adapters.Communication.Simulation
{
  using System.Xml;
  using Model.Parameter;

  /// <summary>
  /// Write handler base class
  /// </summary>
  /// <remarks>
  /// This document is part of the XCS.NET device management system.<br />
  /// Lanrovel.Adapters.Communication.Simulation.WriteHandler contains the base definition
  /// for write handlers to be registered at a SimulatedDevice.
  /// </remarks>
  public abstract class WriteHandler
  {
    #region Methods
    /// <summary>
    /// Perform write handler actions, prepare new values
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>The final value of the Parameter (the device has to determine the final written value)
    ///																  = The current device value of the specified parameter if null is returned</returns>
    public abstract object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue);

    /// <summary>
    /// Initializes the WriteHandler based on the XML configuration
    /// </summary>
    /// <param name="xmlElement">The XML element</param>
    public virtual void Initialize(XmlElement xmlElement)
    {
    }
    #endregion // Methods
  }
}
