using System;
using Microsoft.Win32;

namespace BusserverLogCtrl
{
    /// <summary>
    /// The versions of the installed bus servers, read from the "Version" value
    /// ("major.minor.build[.revision]") of each server's settings key.
    /// </summary>
    public class SrvVersion
    {
        /// <summary>
        /// Reads the server's version; false when the server is not installed or has no readable
        /// version. <paramref name="version"/> gets the version text, <paramref name="name"/> the server's key name.
        /// </summary>
        public bool GetServerVersion(ReadWriteSettings.BusSystem bus, ref byte major, ref byte minor, ref byte build, ref string version, ref string name)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(ReadWriteSettings.BaseKey + bus))
            {
                var text = key == null ? null : key.GetValue("Version") as string;
                Version parsed;
                if (text == null || !Version.TryParse(text, out parsed) || parsed.Build < 0)
                    return false;
                major = (byte)parsed.Major;
                minor = (byte)parsed.Minor;
                build = (byte)parsed.Build;
                version = text;
                name = bus.ToString();
                return true;
            }
        }

        /// <summary>
        /// Whether the server of this version keeps its logging settings in the settings file that
        /// this tool writes: every server from version 1.0.0 on.
        /// </summary>
        public bool CheckServerVersion(ReadWriteSettings.BusSystem bus, byte major, byte minor, byte build)
        {
            return major >= 1;
        }
    }
}
