using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// An oscillogram loaded from a file or the project, with the signal sources it was recorded
    /// from.
    /// </summary>
    internal sealed class ArchivedOscillogram : OscillogramBase, IArchivedOscillogram
    {
        public ArchivedOscillogram(string fileName, IChannelCollection channels)
            : base(channels)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }

        public ISignalSourceCollection SignalSources { get; set; }

        public override string ToString()
        {
            return System.IO.Path.GetFileNameWithoutExtension(FileName ?? string.Empty);
        }
    }
}
