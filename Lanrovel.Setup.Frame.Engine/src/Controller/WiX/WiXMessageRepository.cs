/*
 * Supplies setup UI texts from two sources: short strings looked up by key in the translation
 * table of the current UI culture on every read, and three longer texts read from files through
 * WiXTextFileReader. The file texts are read once on first access and then cached, so a later
 * culture change does not affect them, while the key-based properties follow it.
 */
using System;
using System.Globalization;

using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;

namespace Lanrovel.Setup.Frame.Engine.Controller.WiX
{
    public class WiXMessageRepository : IMessageRepository
    {
        public WiXMessageRepository(IWxlTranslations wxlReader)
        {
            this.wxlReader = wxlReader;
            // Lazy defers each file read until its property is first read; in its default
            // thread-safe mode an exception from ReadFile is cached and rethrown on later reads.
            licenseTerms = new Lazy<string>(() => ReadFile(TermsFileName));
            welcomeMessage = new Lazy<string>(() => ReadFile(WelcomeFileName));
            goodByeMessage = new Lazy<string>(() => ReadFile(ConclusionFileName));
        }

        public string GoodByeMessage => goodByeMessage.Value;
        /// <summary>
        /// Looked up anew on each read, so the result depends on CurrentUICulture at the time of
        /// the call.
        /// </summary>
        public string ForbiddenProcessMessage => wxlReader[CultureInfo.CurrentUICulture]["ForbiddenProcessMessage"];
        public string LicenseTerms => licenseTerms.Value;
        public string PrivacyLinkUrl => wxlReader[CultureInfo.CurrentUICulture]["PrivacyLinkUrl"];
        public string ProductTitle => wxlReader[CultureInfo.CurrentUICulture]["ProductTitle"];
        public string WelcomeMessage => welcomeMessage.Value;
        public string WelcomeMessageShort => wxlReader[CultureInfo.CurrentUICulture]["PageMessageWelcome"];

        private const string ConclusionFileName = "conclusion.txt";
        private const string TermsFileName = "lic.txt";
        private const string WelcomeFileName = "welcome.txt";
        private readonly Lazy<string> goodByeMessage;
        private readonly Lazy<string> licenseTerms;
        private readonly Lazy<string> welcomeMessage;
        private readonly IWxlTranslations wxlReader;

        private static string ReadFile(string file)
        {
            var reader = new WiXTextFileReader(file);
            return reader.ReadTranslatedText();
        }
    }
}
