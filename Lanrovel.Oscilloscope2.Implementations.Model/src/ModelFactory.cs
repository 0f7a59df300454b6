/*
 * Builds model objects from their contracts. The contract is looked up in a fixed map, and the
 * implementation's constructor is chosen by reflection to match the arguments by position. Numbers
 * are converted to the parameter types, and trailing parameters left out receive null. One
 * contract, the IEC 61131 variable signal source, is built directly because its constructor's
 * argument order differs from the caller's. Channel lists, oscillogram lists, readers and the
 * writer are created without reflection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model
{
    /// <summary>
    /// The base model factory of the tools ("BaseModelFactory" in the tool container): creates
    /// the model's classes for the contract asked for, handing the arguments to their
    /// constructors by position. A tool's own factory is put before it and changes what it needs.
    /// </summary>
    public class ModelFactory : IModelFactory
    {
        /// <summary>
        /// Contract to implementation class; a contract missing here makes Create throw
        /// NotSupportedException. Two scaled-variable contracts share one class.
        /// </summary>
        private static readonly Dictionary<Type, Type> Implementations = new Dictionary<Type, Type>
        {
            { typeof(IChannel), typeof(Channel) },
            { typeof(IOnlineOscillogram), typeof(OnlineOscillogram) },
            { typeof(IStagedOscillogram), typeof(StagedOscillogram) },
            { typeof(IMergedOscillogram), typeof(MergedOscillogram) },
            { typeof(IArchivedOscillogram), typeof(ArchivedOscillogram) },
            { typeof(IForcedTrigger), typeof(ForcedTrigger) },
            { typeof(IChannelTrigger), typeof(ChannelTrigger) },
            { typeof(ISignalSourceTrigger), typeof(SignalSourceTrigger) },
            { typeof(ISystemEventTrigger), typeof(SystemEventTrigger) },
            { typeof(ICodeAddress), typeof(CodeAddress) },
            { typeof(IIndexAddress), typeof(IndexAddress) },
            { typeof(IIndexBitAddress), typeof(IndexBitAddress) },
            { typeof(IVariableAddress), typeof(VariableAddress) },
            { typeof(ITypedVariableAddress), typeof(TypedVariableAddress) },
            { typeof(ISignalSourceCollection), typeof(SignalSourceCollection) },
            { typeof(IPlcSignalSourceCollection), typeof(PlcSignalSourceCollection) },
            { typeof(IExternalSignalSourceCollection), typeof(ExternalSignalSourceCollection) },
            { typeof(IScalableSignalSource), typeof(ScalableSignalSource) },
            { typeof(IBitFieldSignalSource), typeof(BitFieldSignalSource) },
            { typeof(IVariableSignalSource), typeof(VariableSignalSource) },
            { typeof(IMathSignalSource), typeof(MathSignalSource) },
            { typeof(IScaledVariableSignalSource), typeof(ScaledVariableSignalSource) },
            { typeof(IScalableVariableSignalSource), typeof(ScaledVariableSignalSource) },
            { typeof(IScaledFunctionBlockVariableSignalSource), typeof(ScaledFunctionBlockVariableSignalSource) },
        };

        public IModelFactory BaseFactory { get; set; }

        public IChannelCollection CreateChannelList(IEnumerable<IChannel> channels)
        {
            // A null sequence gives an empty list.
            return new ChannelList(channels);
        }

        public IOscillogramList CreateOscillogramList()
        {
            return new OscillogramList();
        }

        public T CreateOscillogram<T>(params object[] args) where T : IOscillogram
        {
            return Create<T>(args);
        }

        public T CreateChannel<T>(params object[] args) where T : IChannel
        {
            return Create<T>(args);
        }

        public T CreateTrigger<T>() where T : ITrigger
        {
            // With no arguments, the implementation's constructor with the fewest parameters is
            // used, any parameters it has receiving null.
            return Create<T>();
        }

        public T CreateAddress<T>(params object[] args) where T : IAddress
        {
            return Create<T>(args);
        }

        public T CreateSignalSourceCollection<T>(params object[] args) where T : ISignalSourceCollection
        {
            return Create<T>(args);
        }

        /// <summary>
        /// An IEC 61131 variable is asked for as (name, number set, address, project id, unit);
        /// its constructor takes the project id first and the unit as the default unit.
        /// </summary>
        public T CreateSignalSource<T>(params object[] args) where T : class, ISignalSource
        {
            if (typeof(T) == typeof(IIec1131VariableSignalSource))
            {
                // Reordered from (name, number set, address, project id, unit); args[3] must be a
                // boxed uint, because an unboxing cast does not convert other number types.
                return (T)(ISignalSource)new Iec1131VariableSignalSource((uint)args[3], (string)args[0], (Contracts.Model.Data.INumberSet)args[1], (IVariableAddress)args[2], null, null, (string)args[4]);
            }
            return Create<T>(args);
        }

        public ReadOnlyCollection<IOscillogramFileReader> GetOscillogramFileReaders(IToolBase toolBase)
        {
            // The current file format's reader comes before the legacy reader.
            return new List<IOscillogramFileReader> { new OscillogramFileReader(toolBase), new OscillogramLegacyFileReader(toolBase) }.AsReadOnly();
        }

        public IOscillogramFileWriter GetOscillogramFileWriter(IToolBase toolBase)
        {
            return new OscillogramFileWriter(toolBase);
        }

        /// <summary>
        /// Calls the constructor of the contract's class that takes the arguments given (numbers
        /// converted to the parameter's type); arguments left out are passed as null.
        /// </summary>
        private static T Create<T>(params object[] args)
        {
            Type type;
            if (!Implementations.TryGetValue(typeof(T), out type))
            {
                throw new NotSupportedException(typeof(T).Name + " is not created by the model factory.");
            }
            // A params array passed explicitly as null is treated as no arguments.
            args = args ?? new object[0];
            // Takes the constructor with the fewest parameters that has at least as many
            // parameters as arguments and whose leading parameters accept them. A null fits only a
            // non-value-type parameter, so not a Nullable one. A number fits any primitive
            // parameter. For args (5, "x"), a constructor (uint) is too short, while (uint,
            // string, object) fits. First throws InvalidOperationException when none fits.
            var constructor = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(c => c.GetParameters().Length >= args.Length)
                .OrderBy(c => c.GetParameters().Length)
                .First(c => c.GetParameters().Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a) || (p.ParameterType.IsPrimitive && a is IConvertible)).All(fits => fits));
            var parameters = constructor.GetParameters();
            // Missing trailing arguments become null, and fitting ones pass unchanged. Others go
            // through Convert.ChangeType with the invariant culture: int 5 becomes uint 5, while
            // -1 to uint throws OverflowException.
            var arguments = parameters.Select((p, i) => i >= args.Length ? null : args[i] == null || p.ParameterType.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // Reflection passes a value type's default for a null; an exception thrown by the
            // constructor arrives wrapped in TargetInvocationException.
            return (T)constructor.Invoke(arguments);
        }
    }
}
