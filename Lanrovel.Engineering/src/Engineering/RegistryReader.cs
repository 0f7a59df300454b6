/*
 * Opens registry keys through the 32-bit registry view, so on 64-bit Windows redirected keys such
 * as HKLM\Software resolve to their WOW6432Node counterparts. Paths are normalized, and failures
 * are traced and turned into null unless the caller asks for the exception.
 */
using System;
using Microsoft.Win32;

namespace Lanrovel.Engineering
{
    // class implements the registry access
    internal static class RegistryReader
    {
        public static RegistryKey GetKeyFromCurrentUser(string keyPath, bool suppressExceptions=true)
        {
            // Keys from the current user hive are always opened read-only.
            return ReadRegistryKeyfor32(keyPath, RegistryHive.CurrentUser, false, suppressExceptions);
        }

        public static RegistryKey GetKeyFromLocalMachine(string keyPath, bool writeable = false, bool suppressExceptions = true)
        {
            // Checked on the raw path, so keyPath must not be null; e.g. "Classes\CLSID" becomes
            // "Software\Classes\CLSID".
            if (keyPath.StartsWith("CLASSES", StringComparison.OrdinalIgnoreCase))
                keyPath = @"Software\" + keyPath;
            return ReadRegistryKeyfor32(keyPath, RegistryHive.LocalMachine, writeable, suppressExceptions);
        }

        public static object GetValueFromLocalMachine(string keyPath, string item, bool suppressExceptions=true)
        {
            // Null when either the key or the value is missing.
            return GetKeyFromLocalMachine(keyPath, false, suppressExceptions)?.GetValue(item);
        }

        private static string PrepareKeyString(string keyPath)
        {
            // E.g. "/Software/Vendor/" becomes "Software\Vendor"; null becomes the empty string.
            return keyPath?.Replace(@"/", @"\").Trim('\\') ?? string.Empty;
        }

        private static RegistryKey ReadRegistryKeyfor32(string keyPath, RegistryHive registryHive, bool writeable, bool suppressExceptions)
        {
            try
            {
                // Only the base key is disposed; the returned subkey belongs to the caller, and
                // null means it does not exist.
                using (var localKey = RegistryKey.OpenBaseKey(registryHive, RegistryView.Registry32))
                {
                    return localKey.OpenSubKey(PrepareKeyString(keyPath), writeable);
                }
            }
            catch (Exception ex)
            {
                // Traced before the choice, so rethrown exceptions are logged as well; throw;
                // keeps the original stack trace.
                SystemManager.GetTracing(typeof(RegistryReader)).Exception("RegistryReader: " + ex.Message, ex);
                if (suppressExceptions)
                    return null;
                throw;
            }
        }
    }
}
