/*
 * Turns a raw connection identifier string into a shorter address text for display by trying a
 * fixed chain of regex-based recognizers. GetDisplayAddressPath calls each private recognizer in
 * turn. Each recognizer returns null when its pattern does not match, and the first non-null
 * result wins, so the order of the calls decides which format applies. When no recognizer claims
 * the identifier, it is returned unchanged. The class keeps no state and builds its regexes anew
 * on every call, so ConnectionManagerComponent simply creates an instance per request.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Configuration;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Lanrovel.Implementations.ConnectionManager
{
    using Engineering;

    internal class AddressPathConverter
    {
        /// <summary>
        /// Only a null result lets the search go on. A recognizer that returns "-" or an empty
        /// string still ends it. connectionId is not checked for null here, and both callers in
        /// ConnectionManagerComponent screen out null or empty ids before calling.
        /// </summary>
        public string GetDisplayAddressPath(string connectionId)
        {
            string displayPath = GetDiagnosisAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            displayPath = GetEthernetAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            displayPath = GetCanAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            displayPath = GetControllerAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            displayPath = GetGatewayEthercatAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            displayPath = GetGatewayCanAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            displayPath = GetAdsGatewayAddressPath(connectionId);

            if (displayPath != null)
            {
                return displayPath;
            }

            // No recognizer matched, so the raw identifier is shown as it is.
            return connectionId;
        }


        /// <summary>
        /// Extracts the token between "DDCMP:/HW-" and the next ":/", so "DDCMP:/HW-12:/x" yields
        /// "12". The all-digit form is tried first, then the form whose token starts with L
        /// followed by word characters. Any other id that merely contains "DDCMP:/" gets "-". That
        /// means it is claimed here and never reaches the later recognizers.
        /// </summary>
        private string GetDiagnosisAddressPath(string connectionId)
        {
            Regex hardwarePattern = new Regex(@"DDCMP:/HW-\d+:/");
            Match matchDevice = hardwarePattern.Match(connectionId);

            if (matchDevice.Success)
            {
                return matchDevice.Value.Replace("DDCMP:/HW-", "").Replace(":/", "");
            }

            Regex hardwareLLDatabasePattern = new Regex(@"DDCMP:/HW-L\w+:/");
            matchDevice = hardwareLLDatabasePattern.Match(connectionId);

            if (matchDevice.Success)
            {
                return matchDevice.Value.Replace("DDCMP:/HW-", "").Replace(":/", "");
            }

            Regex noAddressPattern = new Regex(@"DDCMP:/");

            if (noAddressPattern.IsMatch(connectionId))
            {
                return "-";
            }

            return null;
        }

        /// <summary>
        /// Matches "EPL:/" followed by four underscore-separated groups of one to three digits, an
        /// optional port and an optional trailing slash. The prefix is removed, underscores become
        /// dots and slashes are dropped, so digit groups a_b_c_d come out as a.b.c.d.
        /// </summary>
        private string GetEthernetAddressPath(string connectionId)
        {
            Regex ethernetPattern = new Regex(@"EPL:/\d{1,3}_\d{1,3}_\d{1,3}_\d{1,3}/(?<port>\d+)?/?");
            Match ethernetDeviceMatch = ethernetPattern.Match(connectionId);

            if (ethernetDeviceMatch.Success)
            {
                string displayPath = ethernetDeviceMatch.Value.Replace("EPL:/", "");
                displayPath = displayPath.Replace('_', '.');
                displayPath = displayPath.Replace("/", "");

                var portGroup = ethernetDeviceMatch.Groups["port"];
                int tcpPort;

                // The port group succeeds only when digits follow the slash after the address, and
                // only then is the ECAT suffix added. The shown number is the port minus an
                // offset. The offset is 30000 unless the ECATConnectionPortOffset app setting
                // holds a parseable integer, so port 30005 with the default is shown as "... -
                // ECAT - 5".
                if (portGroup.Success && !string.IsNullOrEmpty(portGroup.Value)
                    && int.TryParse(portGroup.Value, out tcpPort))
                {
                    // ECAT connection detected
                    int portOffset = 30000;
                    int newOffset;

                    // try get another port offset from config
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["ECATConnectionPortOffset"])
                        && int.TryParse(ConfigurationManager.AppSettings["ECATConnectionPortOffset"], out newOffset))
                    {
                        portOffset = newOffset;
                    }

                    // The slash removal above left the port digits joined to the end of the
                    // address text; they are taken out here before the suffix with the relative
                    // number is appended.
                    displayPath = displayPath.Replace(tcpPort.ToString(CultureInfo.InvariantCulture), "");

                    displayPath = string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} - ECAT - {1}",
                        displayPath,
                        tcpPort - portOffset);
                }

                return displayPath;
            }

            return null;
        }

        /// <summary>
        /// Handles "can:/&lt;n&gt;/dev&lt;m&gt;/" and then "can:/dev&lt;m&gt;/". In the first form
        /// the first number is read into deviceId and the second into adapterId. The output puts
        /// adapterId first, zero-padded to three digits, then the Adapter resource text, then
        /// deviceId. For example, "can:/2/dev7/" gives "007 &lt;Adapter&gt; 2".
        /// </summary>
        private string GetCanAddressPath(string connectionId)
        {
            Regex nonAdapterPattern = new Regex(@"can:/\d+/dev\d+/");
            Match canDeviceMatch = nonAdapterPattern.Match(connectionId);

            if (canDeviceMatch.Success)
            {
                Regex digitPattern = new Regex(@"\d+");
                Match digitPatternMatch = digitPattern.Match(canDeviceMatch.Value);

                if (!digitPatternMatch.Success)
                {
                    return canDeviceMatch.Value;
                }

                int deviceId;

                // A digit run that does not fit an int fails TryParse, and the digit text itself
                // is then returned as the display value.
                if (!int.TryParse(digitPatternMatch.Value, out deviceId))
                {
                    return digitPatternMatch.Value;
                }

                digitPatternMatch = digitPatternMatch.NextMatch();

                int adapterId;

                if (!int.TryParse(digitPatternMatch.Value, out adapterId))
                {
                    return digitPatternMatch.Value;
                }

                return string.Format(
                    CultureSettings.RegionalSettings, "{0:D3} {1} {2}", adapterId, Properties.Resources.Adapter, deviceId);
            }

            // In this form only the device number is shown, zero-padded to three digits, so
            // "can:/dev5/" becomes "005".
            Regex nonAdapterPattern2 = new Regex(@"can:/dev\d+/");
            canDeviceMatch = nonAdapterPattern2.Match(connectionId);

            if (canDeviceMatch.Success)
            {
                Regex digitPattern = new Regex(@"\d+");
                Match digitPatternMatch = digitPattern.Match(canDeviceMatch.Value);

                if (!digitPatternMatch.Success)
                {
                    return canDeviceMatch.Value;
                }

                int deviceId;

                if (!int.TryParse(digitPatternMatch.Value, out deviceId))
                {
                    return digitPatternMatch.Value;
                }

                return string.Format(CultureSettings.RegionalSettings, "{0:D3}", deviceId);
            }

            return null;
        }

        private string GetControllerAddressPath(string connectionId)
        {
            Regex controllerPattern = new Regex(@"IPC:\d+_\d+_\d+_\d+.DM.");
            Match controllerMatch = controllerPattern.Match(connectionId);

            if (controllerMatch.Success)
            {
                object[] args = new object[4];
                int i = 0;

                Regex digitPattern = new Regex(@"\d+");
                foreach (Match match in digitPattern.Matches(controllerMatch.Value))
                {
                    args[i] = int.Parse(match.Value);
                    i++;
                }

                return string.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}.{3}", args);
            }

            return null;
        }

        private string GetGatewayEthercatAddressPath(string connectionId)
        {
            Regex pattern = new Regex(@"IPC:\d+_\d+_\d+_\d+.ECAT.ecat\d+.dev\d+.");
            Match deviceMatch = pattern.Match(connectionId);

            if (deviceMatch.Success)
            {
                object[] args = new object[6];
                int i = 0;

                Regex digitPattern = new Regex(@"\d+");
                foreach (Match match in digitPattern.Matches(deviceMatch.Value))
                {
                    args[i] = int.Parse(match.Value);
                    i++;
                }

                return string.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}.{3}/ECAT{4}/{5}", args);
            }

            return null;
        }

        private string GetGatewayCanAddressPath(string connectionId)
        {
            Regex pattern = new Regex(@"IPC:\d+_\d+_\d+_\d+.CAN.can\d+.dev\d+.");
            Match deviceMatch = pattern.Match(connectionId);

            if (deviceMatch.Success)
            {
                object[] args = new object[6];
                int i = 0;

                Regex digitPattern = new Regex(@"\d+");
                foreach (Match match in digitPattern.Matches(deviceMatch.Value))
                {
                    args[i] = int.Parse(match.Value);
                    i++;
                }

                return string.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}.{3}/CAN{4}/{5}", args);
            }

            return null;
        }

        /// <summary>
        /// Any id containing "ADS:/" is claimed as the last resort, and every occurrence of that
        /// prefix is removed from the whole id, not only from the matched part.
        /// </summary>
        private string GetAdsGatewayAddressPath(string connectionId)
        {
            Regex pattern = new Regex(@"ADS:/");
            Match deviceMatch = pattern.Match(connectionId);

            if (deviceMatch.Success)
            {
                return connectionId.Replace("ADS:/", "");
            }

            return null;
        }
    }
}
