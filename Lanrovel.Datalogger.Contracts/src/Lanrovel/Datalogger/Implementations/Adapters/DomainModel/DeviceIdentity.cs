/*
 * Identifies a device by hardware type, firmware version, system name and the list of its modules,
 * and also carries a separate PdbId. Equality compares the three strings ordinally and the module
 * lists by hardware type, ignoring PdbId and the order of modules. Modules are added through
 * AddModuleIdentity or through the live list that ModuleIdentities returns, and ContainsModule
 * searches that same list.
 */
namespace Lanrovel.Datalogger.Implementations.Adapters.DomainModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    [Serializable]
    public class DeviceIdentity : IDeviceIdentity
    {
        private string firmwareVersion;
        private string hardwareType;
        private List<ModuleIdentity> listModuleIdentities;
        private string deviceSystemName;
        private string pdbId;

        /// <summary>
        /// Sets all three strings to empty and creates the module list, leaving only PdbId null.
        /// </summary>
        public DeviceIdentity()
        {
            this.firmwareVersion = string.Empty;
            this.hardwareType = string.Empty;
            this.deviceSystemName = string.Empty;
            this.listModuleIdentities = new List<ModuleIdentity>();
        }

        /// <summary>
        /// The system name is not set here and stays null; an ordinal String.Compare treats null as
        /// equal only to null.
        /// </summary>
        public DeviceIdentity(string hardwareType, string firmwareVersion)
        {
            this.firmwareVersion = firmwareVersion;
            this.hardwareType = hardwareType;
            this.listModuleIdentities = new List<ModuleIdentity>();
        }

        /// <summary>
        /// Only PdbId is set; the three strings and the module list all stay null.
        /// </summary>
        public DeviceIdentity(string pdbId)
        {
            this.pdbId = pdbId;
        }

        #region IDeviceIdentity Members

        public string DeviceSystemName
        {
            get
            {
                return this.deviceSystemName;
            }

            set
            {
                this.deviceSystemName = value;
            }
        }

        public string HardwareType
        {
            get
            {
                return this.hardwareType;
            }

            set
            {
                this.hardwareType = value;
            }
        }

        public string FirmwareVersion
        {
            get
            {
                return this.firmwareVersion;
            }

            set
            {
                this.firmwareVersion = value;
            }
        }

        /// <summary>
        /// The getter returns the list itself, so adding or removing modules through it changes
        /// this identity and what it equals.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<ModuleIdentity> ModuleIdentities
        {
            get
            {
                return this.listModuleIdentities;
            }
        }

        public string PdbId
        {
            get
            {
                return this.pdbId;
            }

            set
            {
                this.pdbId = value;
            }
        }

        public bool ContainsModule(string moduleHardwareType)
        {
            foreach (ModuleIdentity element in this.listModuleIdentities)
            {
                // String.Equals compares ordinally, so the match is case-sensitive, and the first
                // match ends the search.
                if (element.HardwareType.Equals(moduleHardwareType))
                {
                    return true;
                }
            }

            return false;
        }

        public void AddModuleIdentity(ModuleIdentity moduleIdentity)
        {
            // Appends without checking for duplicates, so the same hardware type can appear more
            // than once.
            this.listModuleIdentities.Add(moduleIdentity);
        }

        #endregion

        #region Object Methods

        public override bool Equals(object value)
        {
            // Compares exact types, so a subclass instance never equals a DeviceIdentity and the
            // as cast below cannot give null.
            if (value == null || this.GetType() != value.GetType())
            {
                return false;
            }

            DeviceIdentity devIdentity = value as DeviceIdentity;

            if ((String.Compare(this.HardwareType, devIdentity.HardwareType, StringComparison.Ordinal) == 0)
                && (String.Compare(this.FirmwareVersion, devIdentity.FirmwareVersion, StringComparison.Ordinal) == 0)
                && (String.Compare(
                    this.DeviceSystemName,
                    devIdentity.DeviceSystemName,
                    StringComparison.Ordinal) == 0)
                && DeviceIdentity.CompareLists(this.ModuleIdentities, devIdentity.ModuleIdentities))
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Returning one constant for every instance keeps equal objects at equal hash codes,
            // whichever fields Equals compares.
            return 0;
        }

        #endregion

        #region Private Methods

        private static bool CompareLists(List<ModuleIdentity> objModule1, List<ModuleIdentity> objModule2)
        {
            // A null list or lists of different lengths end the check at once with false.
            if (null == objModule1 || null == objModule2 || objModule1.Count != objModule2.Count)
            {
                return false;
            }

            // For each module in the first list, looks for one with the same hardware type in the
            // second, ignoring order. For example, [A, B] and [B, A] compare equal, and since the
            // counts match, so do [A, A] and [A, B].
            foreach (ModuleIdentity element1 in objModule1)
            {
                bool bFound = false;
                foreach (ModuleIdentity element2 in objModule2)
                {
                    // The == operator on strings compares values ordinally, like the Equals call
                    // in ContainsModule.
                    if (element1.HardwareType == element2.HardwareType)
                    {
                        bFound = true;
                        break;
                    }
                }

                // Not found
                if (!bFound)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion Private Methods
    }
}
