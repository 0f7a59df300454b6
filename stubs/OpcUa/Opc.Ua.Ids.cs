// Stand-in for the OPC UA SDK (namespace Opc.Ua): the well-known node ids, browse names and
// attribute constants the drive server (part 194) names, with the numbers of the OPC UA
// specification's standard address space.
namespace Opc.Ua
{
    /// <summary>
    /// Only a few of the standard object ids are defined here. The SDK's ObjectIds names every
    /// object of the standard address space, so code that uses any other id will not build against
    /// this stub.
    /// </summary>
    public static class ObjectIds
    {
        public static readonly NodeId RootFolder = new NodeId(84u);
        public static readonly NodeId ObjectsFolder = new NodeId(85u);
        public static readonly NodeId TypesFolder = new NodeId(86u);
        public static readonly NodeId Server = new NodeId(2253u);
    }

    public static class ObjectTypeIds
    {
        public static readonly NodeId BaseObjectType = new NodeId(58u);
        public static readonly NodeId FolderType = new NodeId(61u);
    }

    public static class VariableTypeIds
    {
        public static readonly NodeId BaseDataVariableType = new NodeId(63u);
        public static readonly NodeId PropertyType = new NodeId(68u);
        public static readonly NodeId DataItemType = new NodeId(2365u);
        public static readonly NodeId AnalogItemType = new NodeId(2368u);
        public static readonly NodeId MultiStateDiscreteType = new NodeId(2376u);
    }

    public static class ReferenceTypeIds
    {
        public static readonly NodeId HierarchicalReferences = new NodeId(33u);
        public static readonly NodeId Organizes = new NodeId(35u);
        public static readonly NodeId HasTypeDefinition = new NodeId(40u);
        public static readonly NodeId HasProperty = new NodeId(46u);
        public static readonly NodeId HasComponent = new NodeId(47u);
        public static readonly NodeId HasNotifier = new NodeId(48u);
    }

    public static class DataTypeIds
    {
        public static readonly NodeId Boolean = new NodeId(1u);
        public static readonly NodeId SByte = new NodeId(2u);
        public static readonly NodeId Byte = new NodeId(3u);
        public static readonly NodeId Int16 = new NodeId(4u);
        public static readonly NodeId UInt16 = new NodeId(5u);
        public static readonly NodeId Int32 = new NodeId(6u);
        public static readonly NodeId UInt32 = new NodeId(7u);
        public static readonly NodeId Int64 = new NodeId(8u);
        public static readonly NodeId UInt64 = new NodeId(9u);
        public static readonly NodeId Float = new NodeId(10u);
        public static readonly NodeId Double = new NodeId(11u);
        public static readonly NodeId String = new NodeId(12u);
        public static readonly NodeId DateTime = new NodeId(13u);
        public static readonly NodeId ByteString = new NodeId(15u);
        public static readonly NodeId LocalizedText = new NodeId(21u);
        public static readonly NodeId Enumeration = new NodeId(29u);
        public static readonly NodeId Argument = new NodeId(296u);
        public static readonly NodeId Range = new NodeId(884u);
        public static readonly NodeId EnumValueType = new NodeId(7594u);
    }

    public static class BrowseNames
    {
        public const string InputArguments = "InputArguments";
        public const string OutputArguments = "OutputArguments";
        public const string EURange = "EURange";
        public const string EnumStrings = "EnumStrings";
        public const string EnumValues = "EnumValues";
    }

    public static class AccessLevels
    {
        public const byte None = 0;
        public const byte CurrentRead = 1;
        public const byte CurrentWrite = 2;
        public const byte CurrentReadOrWrite = 3;
        public const byte HistoryRead = 4;
        public const byte HistoryWrite = 8;
    }

    public static class ValueRanks
    {
        public const int ScalarOrOneDimension = -3;
        public const int Any = -2;
        public const int Scalar = -1;
        public const int OneOrMoreDimensions = 0;
        public const int OneDimension = 1;
        public const int TwoDimensions = 2;
    }

    public static class EventNotifiers
    {
        public const byte None = 0;
        public const byte SubscribeToEvents = 1;
        public const byte HistoryRead = 4;
        public const byte HistoryWrite = 8;
    }

    [System.Flags]
    public enum AttributeWriteMask : uint
    {
        None = 0, AccessLevel = 1, ArrayDimensions = 2, BrowseName = 4, ContainsNoLoops = 8, DataType = 16,
        Description = 32, DisplayName = 64, EventNotifier = 128, Executable = 256, Historizing = 512,
        InverseName = 1024, IsAbstract = 2048, MinimumSamplingInterval = 4096, NodeClass = 8192, NodeId = 16384,
        Symmetric = 32768, UserAccessLevel = 65536, UserExecutable = 131072, UserWriteMask = 262144,
        ValueRank = 524288, WriteMask = 1048576, ValueForVariableType = 2097152
    }

    public enum NodeClass { Unspecified = 0, Object = 1, Variable = 2, Method = 4, ObjectType = 8, VariableType = 16, ReferenceType = 32, DataType = 64, View = 128 }
}
