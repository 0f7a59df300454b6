namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    /// <summary>
    /// An edited motor value: the LXD item <see cref="LxdName"/> in the motor data set partition
    /// <see cref="PartitionId"/>.
    /// </summary>
    internal interface IProperty
    {
        string Name { get; }

        string DisplayName { get; }

        string PartitionId { get; }

        string LxdName { get; }

        string Unit { get; }

        string Value { get; set; }

        /// <summary>Sets the value read from the description; the property is not dirty then.</summary>
        object InititalValueFromLXD { set; }

        bool IsMandatory { get; }

        bool IsHeader { get; }

        string ErrorString { get; }

        PropertyGroup Group { get; set; }

        IProperty Dependency { get; }
    }
}
