using System;
using System.IO;
using Microsoft.Win32;

namespace BusserverLogCtrl
{
    /// <summary>
    /// Reads and writes the logging settings of the installed bus servers. Each server keeps its
    /// settings as values of its own key under HKEY_LOCAL_MACHINE\SOFTWARE\Lanrovel\BusServer;
    /// a server that is not installed has no key, and its values read as null.
    /// </summary>
    public class ReadWriteSettings
    {
        public enum BusSystem
        {
            Can,
            Diag,
            Ethernet,
            Ds,
            EtherCatAds,
            IpSetupService,
            Soltano
        }

        internal const string BaseKey = @"SOFTWARE\Lanrovel\BusServer\";

        /// <summary>The SOLTANO driver service writes its log files to the public folder.</summary>
        public bool SoltanoLogPathPublic
        {
            get { return GetSettingsValue(BusSystem.Soltano, "Path2LogFiles", true, "public") == "public"; }
        }

        /// <summary>The SOLTANO driver service has its logging switched on.</summary>
        public bool SoltanoLogReleased
        {
            get { return GetSettingsValue(BusSystem.Soltano, "PrintInfo", true, "0") != "0"; }
        }

        /// <summary>
        /// The value <paramref name="name"/> of the bus server's settings; null when the server is
        /// not installed. A missing value of an installed server reads as
        /// <paramref name="defaultValue"/> when <paramref name="useDefault"/> is set, else null.
        /// </summary>
        public string GetSettingsValue(BusSystem bus, string name, bool useDefault, string defaultValue)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(BaseKey + bus))
            {
                if (key == null)
                    return null;
                var value = key.GetValue(name);
                return value != null ? value.ToString() : (useDefault ? defaultValue : null);
            }
        }

        /// <summary>Stores a value in the settings of an installed bus server; false when it is not installed.</summary>
        public bool SetSettingsValue(BusSystem bus, string name, string value)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(BaseKey + bus, true))
            {
                if (key == null)
                    return false;
                key.SetValue(name, value);
                return true;
            }
        }

        /// <summary>The bus server's log folder: below the common application data when public, else the user's.</summary>
        public string GetLogPath(BusSystem bus, bool isPublic)
        {
            var root = Environment.GetFolderPath(isPublic ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.LocalApplicationData);
            return Path.Combine(Path.Combine(Path.Combine(root, "Lanrovel"), bus.ToString()), "Log") + Path.DirectorySeparatorChar;
        }
    }
}
