namespace Lanrovel.Model.Parameter
{
    using System;

    /// <summary>
    /// A parameter of a device.
    /// </summary>
    public interface IParameter
    {
        ParameterId Id { get; }

        string FullName { get; }

        string DisplayName { get; }

        string Unit { get; }

        /// <summary>
        /// Gets the value range of the parameter, for example an <see cref="ILinearValue"/>.
        /// </summary>
        object Option { get; }

        IParameterValue DefaultValue { get; }

        Type ValueDataType { get; }
    }
}
