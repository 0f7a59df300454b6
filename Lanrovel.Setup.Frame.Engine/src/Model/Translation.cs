/*
 * Binds an id to a translation key and resolves Title from the translation table for the current
 * UI culture each time it is read.
 */
using System.Globalization;

using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;

namespace Lanrovel.Setup.Frame.Engine.Model
{
    public class Translation : ITranslation
    {
        public Translation(IWxlTranslations translations, string id, string textKey)
        {
            this.translations = translations;
            this.textKey = textKey;
            Id = id;
        }

        public string Id { get; }
        /// <summary>
        /// Unlike InstallGroup there is no null check, so a null translation table makes this throw
        /// NullReferenceException.
        /// </summary>
        public string Title => translations[CultureInfo.CurrentUICulture][textKey];

        private readonly IWxlTranslations translations;
        private readonly string textKey;
    }
}
