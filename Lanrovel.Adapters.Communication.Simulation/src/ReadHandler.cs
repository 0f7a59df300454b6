/*
 * Subclasses implement HandleRead, which returns an object for a read given the device, the
 * parameter id and the stored value. Subclasses may also override Initialize to read XML settings;
 * here it does nothing.
 */
using System.Xml;

namespace Lanrovel.Adapters.Communication.Simulation
{
    /// <summary>
    /// Base class for read handlers.
    /// </summary>
    public abstract class ReadHandler
    {
        public abstract object HandleRead(
            SimulatedDevice device,
            Lanrovel.Model.Parameter.ParameterId parameterId,
            object storedValue);

        public virtual void Initialize(XmlElement xmlElement)
        {
        }
    }
}
