/*
 * A device parameter's identity, names, value type and default value, unit, item data type,
 * attributes, option, and the device it belongs to.
 */
using System;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A parameter of a device, built from the device's description.
    /// </summary>
    public interface IParameter
    {
        ParameterId Id { get; }

        string DisplayName { get; }

        string FullName { get; }

        Type ValueDataType { get; }

        IParameterValue DefaultValue { get; }

        string Unit { get; }

        ItemDataType ItemDataType { get; }

        ParameterAttributes Attributes { get; }

        IParameterOption Option { get; }

        IDevice Device { get; }

        /// <summary>
        /// Takes the connection as input, so the item definition may differ from one connection to
        /// another.
        /// </summary>
        IItemDefinition GetItemDefinition(IConnection connection);
    }
}
