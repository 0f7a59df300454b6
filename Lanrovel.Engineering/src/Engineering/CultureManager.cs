/*
 * Chooses and applies the process's UI language and formatting culture. Initialize reads the
 * language stored for the user under HKCU\Software\<company>\Lanrovel Engineering, first writing
 * the current UI culture name there if none exists. It accepts that language only if it is listed
 * under the supportedLanguages key of this executable's tool registration, and otherwise falls
 * back to en-US. It then applies the language and the user's regional format culture to the
 * calling thread and as defaults for new threads. The Language and RegionalSettings setters change
 * these settings later, and only the Language setter raises LanguageChanged; StoreLanguage
 * persists the current language.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Lanrovel.Engineering.OEMManagement;
using Microsoft.Win32;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// This class is used to manage the system wide globalization
    /// </summary>
    internal static class CultureManager
    {
        private const string RegistryKeySoftware = @"Software";
        private const string RegistryKeyLanrovelEngineering = @"Lanrovel Engineering";
        private const string RegistryKeyEasyStarter = @"EASYStarter";
        private const string RegistryValueCurrentGlobalLanguage = @"CurrentGlobalLanguage";

        private static readonly ITraceLogger Tracing = SystemManager.GetTracing(typeof(CultureManager));
        /// <summary>
        /// Null until Initialize, GetActualCulture or the Language setter assigns it.
        /// </summary>
        private static CultureInfo language;
        /// <summary>
        /// Null until Initialize succeeds or the RegionalSettings setter runs.
        /// </summary>
        private static CultureInfo regionalSettings;

        /// <summary>
        /// Falls back to "Lanrovel" unless OEM settings supply a non-empty company key.
        /// </summary>
        private static string RegistryKeyCompany
        {
            get
            {
                var company = "Lanrovel";

                if (OEMSettings.HasOEMSettings && !string.IsNullOrEmpty(OEMSettings.CompanyNameKey))
                    company = OEMSettings.CompanyNameKey;

                return company;
            }
        }

        /// <summary>
        /// Should run before Language or RegionalSettings are read, since both stay null until
        /// then; it never throws and falls back to en-US on errors.
        /// </summary>
        internal static void Initialize()
        {
            InitializeCultures();
        }

        public static CultureInfo Language
        {
            get { return language; }
            set
            {
                language = value;
                // Setting the process default as well makes threads created afterwards start in
                // this UI culture, and the event is raised last so handlers already see the new
                // culture.
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
                OnLanguageChanged();
            }
        }

        public static void StoreLanguage()
        {
            // Writes language.Name to the user's registry value, creating missing keys; a
            // NullReferenceException follows if no language has been assigned yet.
            WriteGlobalLanguage(language.Name);
        }


        public static event EventHandler LanguageChanged;

        public static CultureInfo RegionalSettings
        {
            get { return regionalSettings; }
            set
            {
                regionalSettings = value;
                Thread.CurrentThread.CurrentCulture = value;
                // Unlike Language, changing the format culture raises no event.
                CultureInfo.DefaultThreadCurrentCulture = value;
            }
        }

        public static CultureInfo InvariantSettings
        {
            get { return CultureInfo.InvariantCulture; }
        }

        /// <summary>
        ///  Returns current the language
        /// </summary>
        public static CultureInfo GetActualCulture()
        {
            // Runs the same selection as InitializeCultures and stores the result in the language
            // field, but leaves thread cultures untouched and raises no LanguageChanged.
            try
            {
                // read current global language
                var isoLanguageName = ReadGlobalLanguage();

                // initialize global language with current UI language
                if (isoLanguageName == null)
                {
                    isoLanguageName = Thread.CurrentThread.CurrentUICulture.Name;
                    // Writing the current UI culture name makes later starts read the same choice
                    // for this user.
                    WriteGlobalLanguage(isoLanguageName);
                }

                // create default language culture as fallback
                language = new CultureInfo("en-US");

                // read registered languages
                var supportedLanguages = GetSupportedLanguagesFromRegistry();

                // if none registered return globalized culture
                if (supportedLanguages != null)
                {
                    // Names match exactly and case-sensitively: stored de-DE with supported
                    // {de-DE, fr-FR} gives de-DE, while {fr-FR} or an empty key keeps en-US; with
                    // no registration found at all, the else branch uses the stored name
                    // unchecked.
                    var languages = supportedLanguages.ToList();

                    // if global language is supported, use it as actual language
                    if (languages.Count != 0 && languages.Contains(isoLanguageName))
                        language = new CultureInfo(isoLanguageName);
                }
                else
                    language = new CultureInfo(isoLanguageName);
            }
            catch (Exception e)
            {
                // An unknown culture name read from the registry makes the CultureInfo constructor
                // throw and also ends here in en-US.
                Tracing.Exception("Can not read current global language", e);
                language = new CultureInfo("en-US");
            }

            return language;
        }

        private static void InitializeCultures()
        {
            try
            {
                // read current global language
                var isoLanguageName = ReadGlobalLanguage();

                // initialize global language with current UI language
                if (isoLanguageName == null)
                {
                    isoLanguageName = Thread.CurrentThread.CurrentUICulture.Name;
                    WriteGlobalLanguage(isoLanguageName);
                }

                // create default language culture as fallback
                language = new CultureInfo("en-US");

                // read registered languages
                var supportedLanguages = GetSupportedLanguagesFromRegistry();

                // if none registered return globalized culture
                if (supportedLanguages != null)
                {
                    var languages = supportedLanguages.ToList();

                    // if global language is supported, use it as actual language
                    if (languages.Count != 0 && languages.Contains(isoLanguageName))
                        language = new CultureInfo(isoLanguageName);
                }
                else
                    language = new CultureInfo(isoLanguageName);

                // Applied both to the calling thread and as process defaults, so threads started
                // later share the language and format culture.
                Thread.CurrentThread.CurrentUICulture = language;
                // On first initialization this runs before DefaultThreadCurrentCulture is assigned
                // below, so the helper thread in ReadRegionalSettings reports the user's own
                // format settings.
                regionalSettings = ReadRegionalSettings();
                Thread.CurrentThread.CurrentCulture = regionalSettings;
                CultureInfo.DefaultThreadCurrentCulture = regionalSettings;
                CultureInfo.DefaultThreadCurrentUICulture = language;
            }
            catch (Exception e)
            {
                Tracing.Exception("Can not read current global language", e);
                // In this path only the calling thread switches, to en-US for both UI and
                // formatting; process defaults stay as they were and regionalSettings is not
                // assigned.
                language = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = language;
                Thread.CurrentThread.CurrentCulture = language;
            }
        }

        private static string[] GetSupportedLanguagesFromRegistry()
        {
            // Null when there is no managed entry assembly; then no ExePath value can match and
            // the method returns null.
            var executablePath = Assembly.GetEntryAssembly()?.Location;
            var rootKey = OEMSettings.GetRegistryKeyFromToolRegistration();
            if (rootKey == null)
                return null;
            var registryKey = SearchRegisteredVersion(rootKey, executablePath);
            // Language names are the value names of the supportedLanguages key, not their data;
            // null means no matching registration was found.
            return registryKey?.GetValueNames();
        }

        private static RegistryKey SearchRegisteredVersion(RegistryKey key, string executablePath)
        {
            // Depth-first: in each subkey, any value whose name starts with ExePath and whose data
            // equals executablePath ordinally selects that subkey's supportedLanguages child. A
            // matching subkey without that child is passed over and its own subkeys are searched;
            // the first hit in enumeration order wins.
            foreach (var subKeyName in key.GetSubKeyNames())
            {
                var subKey = key.OpenSubKey(subKeyName, false);
                if (subKey != null)
                {
                    foreach (var valueName in subKey.GetValueNames())
                    {
                        if (valueName.StartsWith("ExePath"))
                        {
                            var value = subKey.GetValue(valueName);
                            if (value != null)
                            {
                                if (string.CompareOrdinal(value.ToString(), executablePath) == 0)
                                {
                                    var languageKey = subKey.OpenSubKey("supportedLanguages", false);
                                    if (languageKey != null)
                                        return languageKey;
                                }
                            }
                        }
                    }
                    var registryKey = SearchRegisteredVersion(subKey, executablePath);
                    if (registryKey != null)
                        return registryKey;
                }
            }
            return null;
        }

        private static string ReadGlobalLanguage()
        {
            RegistryKey root = null;
            RegistryKey software = null;
            RegistryKey lanrovel = null;
            RegistryKey easy = null;

            try
            {
                // Each level is opened read-only, so missing keys yield null instead of being
                // created; every key opened is disposed in finally.
                root = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
                software = OpenSubKey(root, RegistryKeySoftware, false);
                if (software == null)
                    return null;

                lanrovel = OpenSubKey(software, RegistryKeyCompany, false);
                if (lanrovel == null)
                {
                    return null;
                }

                easy = OpenSubKey(lanrovel, RegistryKeyLanrovelEngineering, false);
                if (easy == null)
                {
                    return null;
                }

                // Non-string data is converted with ToString; any exception along the chain also
                // yields null, which callers treat as no stored language.
                var result = easy.GetValue(RegistryValueCurrentGlobalLanguage);
                if (result != null)
                    return result.ToString();
                return null;
            }
            catch 
            {
                return null;
            }
            finally
            {
                if (root != null) root.Dispose();
                if (software != null) software.Dispose();
                if (lanrovel != null) lanrovel.Dispose();
                if (easy != null) easy.Dispose();
            }
        }

        private static void WriteGlobalLanguage(string cultureName)
        {
            RegistryKey root = null;
            RegistryKey software = null;
            RegistryKey lanrovel = null;

            try
            {
                root = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
                // Writable opens create missing keys through OpenSubKey, so the first write builds
                // the whole Software\<company>\Lanrovel Engineering path.
                software = OpenSubKey(root, RegistryKeySoftware, true);
                if (software == null)
                    return;

                lanrovel = OpenSubKey(software, RegistryKeyCompany, true);
                if (lanrovel == null)
                    return;

                using (var easy = OpenSubKey(lanrovel, RegistryKeyLanrovelEngineering, true))
                {
                    if (easy == null)
                        return;

                    easy.SetValue(RegistryValueCurrentGlobalLanguage, cultureName);
                    easy.Close();
                }
            }
            catch (Exception e)
            {
                // Failures are only traced; callers go on with the chosen culture even when it
                // could not be stored.
                Tracing.Exception("Can not write global language into registry. {0}", e);
            }
            finally
            {
                if (root != null) root.Dispose();
                if (software != null) software.Dispose();
                if (lanrovel != null) lanrovel.Dispose();
            }
        }

        private static CultureInfo ReadRegionalSettings()
        {
            try
            {
                CultureInfo result = null;
                // Clears cached culture data so the helper thread sees the user's current format
                // settings.
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
                // A new thread starts from DefaultThreadCurrentCulture when one is set, otherwise
                // from the user's Windows locale, so the culture already assigned to this thread
                // does not leak in; Join waits until result is written.
                Thread thread = new Thread(() =>
                {
                    result = Thread.CurrentThread.CurrentCulture;
                });
                thread.Start();
                thread.Join();

                return result;
            }
            catch (Exception e)
            {
                Tracing.Exception(e);
                return CultureInfo.CurrentCulture;
            }
        }

        private static RegistryKey OpenSubKey(RegistryKey key, string name, bool writeable)
        {
            // Read-only requests return null for a missing key, while writable requests create it
            // instead.
            var result = key.OpenSubKey(name, writeable);
            if (result == null && writeable)
            {
                result = key.CreateSubKey(name);
            }
            return result;
        }

        private static void OnLanguageChanged()
        {
            // Copied to a local so a handler removed between the check and the call cannot cause a
            // null invocation; the sender is null because the class is static.
            var handler = LanguageChanged;
            if (handler != null) handler(null, EventArgs.Empty);
        }
    }
}
