/*
 * Carries the level, type, version and control bytes exactly as passed to the constructor, each
 * read-only afterwards. IsValid accepts the data only when the control byte equals
 * BlowFishControlValue and the version equals LicenseVersionPcTools; for example version 2 with
 * control 0x5a passes, and version 1 with the same control fails.
 */
namespace Lanrovel.Model.Licenses
{
    internal class LicenseData
    {
        private const byte BlowFishControlValue = 0x5a;

        private const byte LicenseVersionPcTools = 2;


        public LicenseData(byte licenseLevel, byte licenseType, byte licenseVersion, byte controlValue)
        {
            LicenseLevel = licenseLevel;
            LicenseType = licenseType;
            LicenseVersion = licenseVersion;
            ControlValue = controlValue;
        }


        public byte LicenseLevel { get; private set; }

        public byte LicenseType { get; private set; }

        public byte LicenseVersion { get; private set; }

        public byte ControlValue { get; private set; }

        public bool IsValid
        {
            get
            {
                return (this.ControlValue == BlowFishControlValue)
                    && (this.LicenseVersion == LicenseVersionPcTools)
                    && (this.LicenseLevel >= 0)
                    && (this.LicenseType >= 0);
            }
        }
        
    }
}
