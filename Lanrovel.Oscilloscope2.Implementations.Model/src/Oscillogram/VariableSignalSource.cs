using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Signal source that can be recorded from a plc running on a lanrovel automation device.
    /// <see cref="ISignalSource"/>
    /// </summary>
    internal class VariableSignalSource : IVariableSignalSource
    {
        /// <summary>
        /// The address is stored as IAddress but only an IVariableAddress can be passed in.
        /// </summary>
        public VariableSignalSource(string name, INumberSet numberSet, IVariableAddress address)
        {
            Name = name;
            NumberSet = numberSet;
            Address = address;
        }

        /// <summary>
        /// Clones the current instance.
        /// </summary>
        /// <returns> the cloned instance</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "We use the clone here so it will  not be disposed.")]
        public ISignalSource Clone()
        {
            // The address always came in as an IVariableAddress and has a private setter, so this
            // cast yields null only when the address was null. The number set and address are
            // shared with the original, and the parent is kept.
            return new VariableSignalSource(Name, NumberSet, Address as IVariableAddress) { Parent = Parent };
        }

        public string Name { get; private set; }
        public INumberSet NumberSet { get; private set; }

        public IAddress Address { get; private set; }

        public ISignalSourceCollection Parent { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
