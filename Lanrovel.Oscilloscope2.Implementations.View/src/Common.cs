using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using System.Drawing;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    internal static class Common
    {
        /// <summary>
        /// One shared 16x16 bitmap is returned for every channel without a symbol, so callers
        /// receive the same instance each time and must not dispose or draw on it.
        /// </summary>
        private static readonly Image EmptyBitmap = new Bitmap(16, 16);

        /// <summary>
        ///     Returns the image which is shown as a symbol for this channel. If the channel is empty <see cref="EmptyBitmap" />
        ///     is returned.
        /// </summary>
        /// <param name="channel">The channel.</param>
        internal static Image GetChannelSymbolImage(IChannel channel)
        {
            if (channel == null)
            {
                return EmptyBitmap;
            }

            // A merged channel has no symbol of its own and shows the symbol of the channel it
            // references. A null reference ends at the empty bitmap through the first check.
            if (channel is IMergedChannel mergedChannel)
            {
                return GetChannelSymbolImage(mergedChannel.ReferencedChannel);
            }

            if (channel.SignalSource == null)
            {
                return EmptyBitmap;
            }
            // The math check comes first, so a math source shows the function symbol whatever its
            // address is. Any source that is neither math nor variable-addressed falls through to
            // the parameter symbol.
            if (channel.SignalSource is IMathSignalSource)
            {
                return ViewResources.functionSymbolImage;
            }
            else if (channel.SignalSource.Address is IVariableAddress)
            {
                return ViewResources.variableSymbolImage;
            }
            else
            {
                return ViewResources.parameterSymbolImage;
            }
        }
    }
}
