using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// Represents a bit of a bit-field signal source. Used to name the bit of the parameter represented by
    /// the ParameterSignalSource. The IParameterSignalSource instance is encapsulated by the IBitFieldMemberSignalSource
    /// instance.
    /// </summary>
    public interface IBitFieldMemberSignalSource : ISignalSource, INotifyPropertyChanged
    {
        /// <summary>
        /// Name of this bit, shown instead of a bit number.
        /// </summary>
        string BitText { get; }
    }
}
