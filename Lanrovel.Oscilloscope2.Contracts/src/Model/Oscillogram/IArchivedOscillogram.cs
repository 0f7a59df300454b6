using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// Extends the IOscillogram interface by teh abillity to store/load the Oscillogram to or from a file.
    /// </summary>
    public interface IArchivedOscillogram : IOscillogram, IOscillogramSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the last file name of the oscillogram.
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Returns the signal sources of the oscillogram.
        /// </summary>
        ISignalSourceCollection SignalSources { get; set; }
    }
}
