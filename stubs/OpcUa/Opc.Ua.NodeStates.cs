// Stand-in for the OPC UA SDK (namespace Opc.Ua): the in-memory node classes the drive server
// (part 194) builds its address space from. Nodes really hold their children, references and
// values; reads and writes go through the handlers the part sets on them.
using System;
using System.Collections.Generic;

namespace Opc.Ua
{
    /// <summary>Hands out node ids for new nodes.</summary>
    public interface INodeIdFactory
    {
        NodeId New(ISystemContext context, NodeState node);
    }

    public interface ISystemContext
    {
        INodeIdFactory NodeIdFactory { get; set; }
    }

    /// <summary>The context node operations run in.</summary>
    public class SystemContext : ISystemContext
    {
        public INodeIdFactory NodeIdFactory { get; set; }
    }

    /// <summary>A reference from a node to another.</summary>
    public interface IReference
    {
        NodeId ReferenceTypeId { get; }
        bool IsInverse { get; }
        NodeId TargetId { get; }
    }

    public class NodeStateReference : IReference
    {
        public NodeStateReference(NodeId referenceTypeId, bool isInverse, NodeId targetId)
        {
            ReferenceTypeId = referenceTypeId; IsInverse = isInverse; TargetId = targetId;
        }
        public NodeId ReferenceTypeId { get; }
        public bool IsInverse { get; }
        public NodeId TargetId { get; }
    }

    public delegate ServiceResult NodeValueSimpleEventHandler(ISystemContext context, NodeState node, ref object value);
    public delegate ServiceResult NodeValueEventHandler(ISystemContext context, NodeState node, NumericRange indexRange, QualifiedName dataEncoding, ref object value, ref StatusCode statusCode, ref DateTime timestamp);
    public delegate ServiceResult GenericMethodCalledEventHandler(ISystemContext context, MethodState method, IList<object> inputArguments, IList<object> outputArguments);

    /// <summary>A node: its attributes, children and references.</summary>
    public abstract class NodeState
    {
        private readonly List<BaseInstanceState> children = new List<BaseInstanceState>();
        private readonly List<IReference> references = new List<IReference>();
        private readonly List<KeyValuePair<NodeId, NodeState>> notifiers = new List<KeyValuePair<NodeId, NodeState>>();

        protected NodeState(NodeClass nodeClass) { NodeClass = nodeClass; }

        public NodeClass NodeClass { get; }
        public NodeId NodeId { get; set; }
        public QualifiedName BrowseName { get; set; }
        public LocalizedText DisplayName { get; set; }
        public LocalizedText Description { get; set; }
        public AttributeWriteMask WriteMask { get; set; }
        public AttributeWriteMask UserWriteMask { get; set; }
        /// <summary>Any object the owner keeps with the node.</summary>
        public object Handle { get; set; }

        public void AddChild(BaseInstanceState child)
        {
            child.Parent = this;
            if (!children.Contains(child)) children.Add(child);
        }

        public void RemoveChild(BaseInstanceState child)
        {
            children.Remove(child);
        }

        public virtual void GetChildren(ISystemContext context, IList<BaseInstanceState> list)
        {
            foreach (var child in children) list.Add(child);
        }

        public BaseInstanceState FindChild(ISystemContext context, QualifiedName browseName)
        {
            return children.Find(c => Equals(c.BrowseName, browseName));
        }

        /// <summary>Sets the value of the variable child with that browse name; false when there is none.</summary>
        public bool SetChildValue(ISystemContext context, QualifiedName browseName, object value, bool copy)
        {
            // The copy argument is ignored: the value is stored as given even when copy is true.
            // The SDK stores a copy in that case.
            var variable = FindChild(context, browseName) as BaseVariableState;
            if (variable == null) return false;
            variable.Value = value;
            variable.Timestamp = DateTime.UtcNow;
            return true;
        }

        public void AddReference(NodeId referenceTypeId, bool isInverse, NodeId targetId)
        {
            if (!ReferenceExists(referenceTypeId, isInverse, targetId))
                references.Add(new NodeStateReference(referenceTypeId, isInverse, targetId));
        }

        public bool RemoveReference(NodeId referenceTypeId, bool isInverse, NodeId targetId)
        {
            return references.RemoveAll(r => r.ReferenceTypeId == referenceTypeId && r.IsInverse == isInverse && r.TargetId == targetId) > 0;
        }

        public bool ReferenceExists(NodeId referenceTypeId, bool isInverse, NodeId targetId)
        {
            return references.Exists(r => r.ReferenceTypeId == referenceTypeId && r.IsInverse == isInverse && r.TargetId == targetId);
        }

        /// <summary>The node's references, with the forward ones to its children.</summary>
        public virtual void GetReferences(ISystemContext context, IList<IReference> list)
        {
            foreach (var reference in references) list.Add(reference);
            foreach (var child in children)
                list.Add(new NodeStateReference(child.ReferenceTypeId ?? ReferenceTypeIds.HasComponent, false, child.NodeId));
        }

        public void AddNotifier(ISystemContext context, NodeId referenceTypeId, bool isInverse, NodeState target)
        {
            notifiers.Add(new KeyValuePair<NodeId, NodeState>(referenceTypeId, target));
            AddReference(referenceTypeId, isInverse, target.NodeId);
        }

        public string GetDisplayText()
        {
            return DisplayName?.Text ?? BrowseName?.Name ?? NodeId?.ToString() ?? string.Empty;
        }

        public override string ToString() { return GetDisplayText(); }
    }

    /// <summary>A node that is an instance of a type, placed under a parent.</summary>
    public abstract class BaseInstanceState : NodeState
    {
        protected BaseInstanceState(NodeClass nodeClass, NodeState parent) : base(nodeClass) { Parent = parent; }
        public NodeState Parent { get; internal set; }
        public NodeId ReferenceTypeId { get; set; }
        public NodeId TypeDefinitionId { get; set; }
    }

    public class BaseObjectState : BaseInstanceState
    {
        public BaseObjectState(NodeState parent) : base(NodeClass.Object, parent) { TypeDefinitionId = ObjectTypeIds.BaseObjectType; }
        public byte EventNotifier { get; set; }
    }

    public class FolderState : BaseObjectState
    {
        public FolderState(NodeState parent) : base(parent) { TypeDefinitionId = ObjectTypeIds.FolderType; }
    }

    /// <summary>A variable: a value with its data type, access rights, status and time.</summary>
    public abstract class BaseVariableState : BaseInstanceState
    {
        protected BaseVariableState(NodeState parent) : base(NodeClass.Variable, parent)
        {
            ValueRank = ValueRanks.Scalar;
            AccessLevel = UserAccessLevel = AccessLevels.CurrentRead;
        }

        private object value;
        public object Value { get { return value; } set { this.value = value is Variant v ? v.Value : value; } }
        public NodeId DataType { get; set; }
        public int ValueRank { get; set; }
        public byte AccessLevel { get; set; }
        public byte UserAccessLevel { get; set; }
        public bool Historizing { get; set; }
        public double MinimumSamplingInterval { get; set; }
        public StatusCode StatusCode { get; set; }
        public DateTime Timestamp { get; set; }

        public NodeValueSimpleEventHandler OnSimpleReadValue { get; set; }
        public NodeValueSimpleEventHandler OnSimpleWriteValue { get; set; }
        public NodeValueEventHandler OnReadValue { get; set; }
        public NodeValueEventHandler OnWriteValue { get; set; }

        /// <summary>Reads the value, through the read handler where one is set.</summary>
        public virtual DataValue ReadValue(ISystemContext context)
        {
            // Only UserAccessLevel is checked and AccessLevel is never consulted. A variable whose
            // AccessLevel lacks CurrentRead therefore still reads here, where the SDK answers
            // BadNotReadable.
            if ((UserAccessLevel & AccessLevels.CurrentRead) == 0)
                return new DataValue(new Variant(null), StatusCodes.BadNotReadable, DateTime.UtcNow, DateTime.UtcNow);

            object current = Value;
            StatusCode status = StatusCode;
            DateTime timestamp = Timestamp;
            ServiceResult result = null;
            if (OnReadValue != null)
                result = OnReadValue(context, this, NumericRange.Empty, null, ref current, ref status, ref timestamp);
            else if (OnSimpleReadValue != null)
                result = OnSimpleReadValue(context, this, ref current);

            if (ServiceResult.IsBad(result))
                return new DataValue(new Variant(null), result.StatusCode, timestamp, DateTime.UtcNow);
            return new DataValue(new Variant(current), status, timestamp, DateTime.UtcNow);
        }

        /// <summary>Writes the value, through the write handler where one is set; the node keeps it on success.</summary>
        public virtual ServiceResult WriteValue(ISystemContext context, object newValue)
        {
            // As with reading, only UserAccessLevel decides. The SDK also refuses with
            // BadNotWritable when AccessLevel lacks CurrentWrite.
            if ((UserAccessLevel & AccessLevels.CurrentWrite) == 0)
                return StatusCodes.BadNotWritable;

            object written = newValue is Variant v ? v.Value : newValue;
            StatusCode status = StatusCodes.Good;
            DateTime timestamp = DateTime.UtcNow;
            ServiceResult result = null;
            if (OnWriteValue != null)
                result = OnWriteValue(context, this, NumericRange.Empty, null, ref written, ref status, ref timestamp);
            else if (OnSimpleWriteValue != null)
                result = OnSimpleWriteValue(context, this, ref written);

            if (ServiceResult.IsBad(result)) return result;
            Value = written;
            StatusCode = status;
            Timestamp = timestamp;
            return ServiceResult.Good;
        }
    }

    public class BaseDataVariableState : BaseVariableState
    {
        public BaseDataVariableState(NodeState parent) : base(parent) { TypeDefinitionId = VariableTypeIds.BaseDataVariableType; }
    }

    public class DataItemState : BaseDataVariableState
    {
        public DataItemState(NodeState parent) : base(parent) { TypeDefinitionId = VariableTypeIds.DataItemType; }
    }

    public class AnalogItemState : DataItemState
    {
        public AnalogItemState(NodeState parent) : base(parent) { TypeDefinitionId = VariableTypeIds.AnalogItemType; }
    }

    public class MultiStateDiscreteState : DataItemState
    {
        public MultiStateDiscreteState(NodeState parent) : base(parent) { TypeDefinitionId = VariableTypeIds.MultiStateDiscreteType; }
    }

    public class PropertyState : BaseVariableState
    {
        public PropertyState(NodeState parent) : base(parent)
        {
            TypeDefinitionId = VariableTypeIds.PropertyType;
            ReferenceTypeId = ReferenceTypeIds.HasProperty;
        }
    }

    /// <summary>A property whose value has the type T.</summary>
    public class PropertyState<T> : PropertyState
    {
        public PropertyState(NodeState parent) : base(parent) { }

        public new T Value
        {
            get { return base.Value is T t ? t : default(T); }
            set { base.Value = value; }
        }
    }

    /// <summary>A method node: calling it runs OnCallMethod.</summary>
    public class MethodState : BaseInstanceState
    {
        public MethodState(NodeState parent) : base(NodeClass.Method, parent) { ReferenceTypeId = ReferenceTypeIds.HasComponent; }

        public bool Executable { get; set; }
        public bool UserExecutable { get; set; }
        public PropertyState<Argument[]> InputArguments { get; set; }
        public PropertyState<Argument[]> OutputArguments { get; set; }
        public GenericMethodCalledEventHandler OnCallMethod { get; set; }

        public virtual ServiceResult Call(ISystemContext context, IList<object> inputArguments, IList<object> outputArguments)
        {
            // Inputs reach OnCallMethod unchecked, because their count is never compared with
            // InputArguments. The SDK answers BadArgumentsMissing or BadTooManyArguments on a
            // wrong count before it calls the handler.
            if (!Executable || !UserExecutable) return StatusCodes.BadUserAccessDenied;
            if (OnCallMethod == null) return StatusCodes.BadNotImplemented;
            return OnCallMethod(context, this, inputArguments, outputArguments) ?? ServiceResult.Good;
        }
    }
}
