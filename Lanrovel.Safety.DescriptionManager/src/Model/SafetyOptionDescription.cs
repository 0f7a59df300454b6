/*
 * Holds the in-memory model of a safety option description and the small value objects it refers
 * to. Each object gets its identity through its constructor, and its collections are filled
 * afterwards through internal Add methods, in the order the caller adds them. Read access goes
 * through interface-typed sequences and lookup methods. A lookup that finds nothing returns null,
 * or 0 for a data length, rather than throwing. List-backed lookups return the first match, so
 * duplicates are kept but shadowed. Dictionary-backed adds overwrite an earlier entry with the
 * same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Safety.Documents;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.DescriptionManager.Model
{
    /// <summary>
    /// A safety option description read from a safety package; it keeps the package so images can
    /// be fetched on demand.
    /// </summary>
    internal class SafetyOptionDescription : ISafetyOptionDescription
    {
        /// <summary>
        /// Nothing keeps parameter ids unique; GetParameter and the Parameters sequence both see
        /// the list in insertion order, so a duplicate id is listed but never found by id.
        /// </summary>
        private readonly List<SafetyParameter> parameters = new List<SafetyParameter>();
        private readonly List<IParameterGroup> parameterGroups = new List<IParameterGroup>();
        private readonly List<IParameterRelation> relations = new List<IParameterRelation>();
        private readonly List<IParameterMapping> mappings = new List<IParameterMapping>();
        private readonly List<SafetyOptionStrategy> strategies = new List<SafetyOptionStrategy>();
        /// <summary>
        /// Holds at most one checksum per ChecksumSource, which AddChecksum and GetChecksum rely
        /// on.
        /// </summary>
        private readonly Dictionary<ChecksumSource, Checksum> checksums = new Dictionary<ChecksumSource, Checksum>();

        /// <summary>
        /// The package is stored as given and kept for the object's lifetime; it is not checked for
        /// null.
        /// </summary>
        public SafetyOptionDescription(SafetyPackage safetyPackage)
        {
            SafetyPackage = safetyPackage;
        }

        public SafetyPackage SafetyPackage { get; private set; }

        public string DeviceTypeName { get; set; }

        public string EncodedType { get; set; }

        public Version Version { get; set; }

        public Version InternalVersion { get; set; }

        /// <summary>
        /// Returns the live list typed as the interface, not a copy, so later AddParameter calls
        /// show up in it. Adding while a caller enumerates makes the List enumerator throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<ISafetyParameter> Parameters => parameters;

        public IEnumerable<IParameterGroup> ParameterGroups => parameterGroups;

        public IEnumerable<IParameterRelation> ParameterRelations => relations;

        public IEnumerable<IParameterMapping> ParameterMappings => mappings;

        /// <summary>The first strategy with the name; null when there is none.</summary>
        public ISafetyOptionStrategy GetStrategy(string strategyName) => strategies.FirstOrDefault(s => s.Name == strategyName);

        /// <summary>
        /// The indexer assignment means a second checksum for the same source replaces the first
        /// instead of throwing.
        /// </summary>
        public void AddChecksum(ChecksumSource source, Checksum checksum) => checksums[source] = checksum;

        /// <summary>
        /// Callers get null, not an exception, for a source that was never added.
        /// </summary>
        public Checksum GetChecksum(ChecksumSource source) => checksums.TryGetValue(source, out Checksum checksum) ? checksum : null;

        /// <summary>
        /// Linear search with ordinal string equality; it returns the concrete SafetyParameter,
        /// unlike the interface-typed Parameters.
        /// </summary>
        public SafetyParameter GetParameter(string id) => parameters.FirstOrDefault(p => p.Id == id);

        /// <summary>
        /// No null or duplicate check happens here.
        /// </summary>
        internal void AddParameter(SafetyParameter parameter) => parameters.Add(parameter);

        internal void AddParameterGroup(IParameterGroup group) => parameterGroups.Add(group);

        internal void AddStrategy(SafetyOptionStrategy strategy) => strategies.Add(strategy);

        internal void AddParameterRelation(IParameterRelation relation) => relations.Add(relation);

        internal void AddParameterMapping(IParameterMapping mapping) => mappings.Add(mapping);
    }

    /// <summary>A safety parameter of the description.</summary>
    internal class SafetyParameter : ISafetyParameter
    {
        /// <summary>
        /// Everything except Description and IsVisible is fixed here; IsVisible stays false until
        /// set.
        /// </summary>
        public SafetyParameter(string id, string displayName, string unit, object defaultValue, ParameterDataType dataType, IParameterValueRange valueRange)
        {
            Id = id;
            DisplayName = displayName;
            Unit = unit;
            DefaultValue = defaultValue;
            DataType = dataType;
            ValueRange = valueRange;
        }

        public string Id { get; private set; }

        public string DisplayName { get; private set; }

        public string Description { get; set; }

        public string Unit { get; private set; }

        public object DefaultValue { get; private set; }

        public ParameterDataType DataType { get; private set; }

        public IParameterValueRange ValueRange { get; private set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// Debug views and string formatting show the parameter id.
        /// </summary>
        public override string ToString() => Id;
    }

    /// <summary>A strategy the description names, with its properties.</summary>
    internal class SafetyOptionStrategy : ISafetyOptionStrategy
    {
        /// <summary>
        /// One value per property name; AddProperty overwrites, so the last value added wins.
        /// </summary>
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public SafetyOptionStrategy(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public string Implementation { get; set; }

        /// <summary>Null when the strategy has no such property.</summary>
        public string GetProperty(string propertyName) => properties.TryGetValue(propertyName, out string value) ? value : null;

        internal void AddProperty(string propertyName, string propertyValue) => properties[propertyName] = propertyValue;
    }

    /// <summary>The image of a parameter group.</summary>
    internal class SafetyImage : ISafetyImage
    {
        public SafetyImage(System.Drawing.Image image, string fileName, Checksum checksum)
        {
            Image = image;
            FileName = fileName;
            Checksum = checksum;
        }

        /// <summary>
        /// Unlike FileName and Checksum, the image itself can be replaced after construction.
        /// </summary>
        public System.Drawing.Image Image { get; set; }

        public string FileName { get; private set; }

        public Checksum Checksum { get; private set; }
    }

    /// <summary>The limits and step of a numeric parameter.</summary>
    internal class ValueRange : IValueRange
    {
        public ValueRange(object minimum, object maximum, object valueStep)
        {
            Minimum = minimum;
            Maximum = maximum;
            ValueStep = valueStep;
        }

        /// <summary>
        /// The limits and the step are kept as untyped objects in whatever type the caller
        /// supplied.
        /// </summary>
        public object Minimum { get; private set; }

        public object Maximum { get; private set; }

        public object ValueStep { get; private set; }
    }

    /// <summary>The values of a selection parameter with their texts, in document order.</summary>
    internal class SelectList : ISelectList
    {
        /// <summary>
        /// A list of pairs instead of a dictionary keeps the document order and allows the same
        /// value twice; GetText then returns the first text.
        /// </summary>
        private readonly List<KeyValuePair<object, string>> entries = new List<KeyValuePair<object, string>>();

        public IEnumerable<object> Values => entries.Select(e => e.Key);

        /// <summary>Null when the value is not in the list.</summary>
        public string GetText(object value) => entries.FirstOrDefault(e => Equals(e.Key, value)).Value;

        /// <summary>
        /// GetText compares with object.Equals, so a boxed int 1 does not match a stored long 1.
        /// When nothing matches, FirstOrDefault yields the default pair, whose text is null.
        /// </summary>
        internal void AddValue(object value, string text) => entries.Add(new KeyValuePair<object, string>(value, text));
    }

    /// <summary>A parameter value that makes other parameters irrelevant.</summary>
    internal class ParameterRelation : IParameterRelation
    {
        /// <summary>
        /// Keeps insertion order and accepts the same parameter more than once.
        /// </summary>
        private readonly List<ISafetyParameter> irrelevantParameters = new List<ISafetyParameter>();

        public ParameterRelation(ISafetyParameter parameter, object value)
        {
            Parameter = parameter;
            Value = value;
        }

        public ISafetyParameter Parameter { get; private set; }

        public object Value { get; private set; }

        public IEnumerable<ISafetyParameter> IrrelevantParameters => irrelevantParameters;

        internal void AddIrrelevantParameter(ISafetyParameter parameter) => irrelevantParameters.Add(parameter);
    }

    /// <summary>A code parameter and the safety parameters packed into it, with their lengths in bits.</summary>
    internal class ParameterMapping : IParameterMapping
    {
        /// <summary>
        /// Keys use the parameter's own equality; SafetyParameter does not override Equals, so the
        /// same instance must be passed to GetDataLength. Enumeration order of SafetyParameters
        /// follows the dictionary, which does not promise insertion order.
        /// </summary>
        private readonly Dictionary<ISafetyParameter, int> safetyParameters = new Dictionary<ISafetyParameter, int>();

        public ParameterMapping(ICodeParameter codeParameter)
        {
            CodeParameter = codeParameter;
        }

        public ICodeParameter CodeParameter { get; private set; }

        public IEnumerable<ISafetyParameter> SafetyParameters => safetyParameters.Keys;

        /// <summary>0 for a parameter that is not packed into this code parameter.</summary>
        public int GetDataLength(ISafetyParameter parameter) => safetyParameters.TryGetValue(parameter, out int length) ? length : 0;

        /// <summary>
        /// Mapping the same parameter again replaces its bit length instead of adding a second
        /// entry.
        /// </summary>
        internal void AddSafetyParameter(ISafetyParameter parameter, int length) => safetyParameters[parameter] = length;
    }
}
