namespace Lanrovel.ApplicationLoader
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// The system bus server's configuration, an INI file read and written through the profile-string calls
    /// (<see cref="NativeMethods"/>): <c>Lanrovel/Communication/CAN/Systembuskonfigurator.ini</c> in the common
    /// application data (the CAN settings file 182's setup saves there), whose section <c>[Systembus]</c> names
    /// the active hardware (<c>ActiveHardware=0</c>) and
    /// whose sections <c>[Hardware0]</c>, <c>[Hardware1]</c>, ... give each hardware's <c>Baudrate</c> and
    /// <c>ParameterChannel</c>.
    /// </summary>
    internal class SystembusConfigFileAccess
    {
        private string configFile;

        /// <summary>
        /// Whether the system bus server has its configuration file.
        /// </summary>
        public bool OpenConfig()
        {
            configFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel", "Communication", "CAN", "Systembuskonfigurator.ini");
            return File.Exists(configFile);
        }

        /// <returns>The active hardware's index, or -1 where none is named.</returns>
        public int GetIndexOfActiveHardware()
        {
            return Read("Systembus", "ActiveHardware", -1);
        }

        public int GetBaudrateByIndex(int index)
        {
            return Read(Hardware(index), "Baudrate", 0);
        }

        public int GetParameterChannelByIndex(int index)
        {
            return Read(Hardware(index), "ParameterChannel", 0);
        }

        public void SetBaudrateByHardwareIndex(int index, int baudrate)
        {
            Write(Hardware(index), "Baudrate", baudrate);
        }

        public void SetParameterChannelByHardwareIndex(int index, int channel)
        {
            Write(Hardware(index), "ParameterChannel", channel);
        }

        /// <summary>
        /// The section of the hardware at the index.
        /// </summary>
        private static string Hardware(int index)
        {
            return "Hardware" + index.ToString(CultureInfo.InvariantCulture);
        }

        private void Write(string section, string key, int value)
        {
            NativeMethods.WritePrivateProfileString(section, key, value.ToString(CultureInfo.InvariantCulture), configFile);
        }

        private int Read(string section, string key, int missing)
        {
            var value = new StringBuilder(32);
            NativeMethods.GetPrivateProfileString(section, key, string.Empty, value, value.Capacity, configFile);
            int number;
            return int.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : missing;
        }
    }
}
