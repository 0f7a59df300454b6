namespace Lanrovel.Safety.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The description of a safety option: its identity, parameters, groups, strategies,
    /// relations, code parameter mappings and stored checksums.
    /// </summary>
    public interface ISafetyOptionDescription
    {
        string DeviceTypeName { get; }

        string EncodedType { get; }

        Version Version { get; }

        Version InternalVersion { get; }

        IEnumerable<ISafetyParameter> Parameters { get; }

        IEnumerable<IParameterGroup> ParameterGroups { get; }

        IEnumerable<IParameterRelation> ParameterRelations { get; }

        IEnumerable<IParameterMapping> ParameterMappings { get; }

        ISafetyOptionStrategy GetStrategy(string strategyName);

        void AddChecksum(ChecksumSource source, Checksum checksum);

        Checksum GetChecksum(ChecksumSource source);
    }

    /// <summary>A strategy the description names, with the implementation to use and its properties.</summary>
    public interface ISafetyOptionStrategy
    {
        string Name { get; }

        string Implementation { get; }

        string GetProperty(string propertyName);
    }

    /// <summary>A group of parameters in the editor's tree.</summary>
    public interface IParameterGroup
    {
        string DisplayName { get; }

        ISafetyImage Image { get; set; }

        IEnumerable<IParameterGroup> Subgroups { get; }

        IEnumerable<ISafetyParameter> Parameters { get; }

        bool AllParameters { get; }

        string HelpTopicId { get; }
    }

    /// <summary>The image of a parameter group, loaded on demand and checked against its checksum.</summary>
    public interface ISafetyImage
    {
        System.Drawing.Image Image { get; set; }

        string FileName { get; }

        Checksum Checksum { get; }
    }

    /// <summary>A parameter value that makes other parameters irrelevant.</summary>
    public interface IParameterRelation
    {
        ISafetyParameter Parameter { get; }

        object Value { get; }

        IEnumerable<ISafetyParameter> IrrelevantParameters { get; }
    }

    /// <summary>A device code parameter and the safety parameters packed into it.</summary>
    public interface IParameterMapping
    {
        ICodeParameter CodeParameter { get; }

        /// <summary>The packed safety parameters.</summary>
        IEnumerable<ISafetyParameter> SafetyParameters { get; }

        /// <summary>The length in bits of a packed safety parameter.</summary>
        int GetDataLength(ISafetyParameter parameter);
    }

    /// <summary>A device parameter addressed by code and sub code; its data length is in bits.</summary>
    public interface ICodeParameter
    {
        int Code { get; }

        int SubCode { get; }

        int DataLength { get; }
    }
}
