/*
 * Lookups of localized strings, first by culture and then by string key.
 */
using System.Globalization;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers
{
    public interface IWxlTranslations
    {
        ILocalisationContent this[CultureInfo ci] { get; }
    }

    public interface ILocalisationContent
    {
        CultureInfo Culture { get; }

        string this[string key] { get; }
    }
}
