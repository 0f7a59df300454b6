using Lanrovel.Engineering;
using Lanrovel.Model.Encoder;

namespace Lanrovel.Services.Encoder
{
    /// <summary>
    /// The encoder descriptions of the installed encoder packages.
    /// </summary>
    [Service]
    public interface IEncoderDescriptionManager
    {
        ReadOnlyCollection<IEncoderDescription> EncoderDescriptions { get; }

        void LoadDescriptionIndex();
    }
}
