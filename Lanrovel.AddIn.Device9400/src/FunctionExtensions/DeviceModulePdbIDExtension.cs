/*
 * Finds the PDB id for a device module from its LXD description, which comes from the manager
 * passed to the constructor. The id is taken from the enclosing description's information when
 * that is set. It is then replaced by a fixed id when the module's encoded type is one of three
 * listed values.
 */
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.Model.Device;
using DorsaVo;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    class DeviceModulePdbIdExtension : IDeviceModulePdbIdExtension
    {
        #region Private Members
        private readonly ILxdDescriptionManager lxdDescriptionManager;
        #endregion

        internal DeviceModulePdbIdExtension(ILxdDescriptionManager descriptionManager)
        {
           this.lxdDescriptionManager = descriptionManager;
        }

        #region Methods
        /// <summary>
        /// Returns an empty string when there is no LXD. The enclosing PDBID is kept when the
        /// identity, its software identification or its encoded type is missing, or when the
        /// encoded type matches no case.
        /// </summary>
        public string GetDeviceModulePdbId(IDeviceModule deviceModule)
        {
            string pdbId = string.Empty;
            var lxd = lxdDescriptionManager.GetLxd(deviceModule);
            if (lxd == null)
            {
                return pdbId;
            }
            if (lxd.EnclosingLXD != null && lxd.EnclosingLXD.DescriptionInformation != null &&
                !string.IsNullOrEmpty(lxd.EnclosingLXD.DescriptionInformation.PDBID))
            {
                pdbId = lxd.EnclosingLXD.DescriptionInformation.PDBID;
            }
            if (lxd.Identity == null)
            {
                return pdbId;
            }
            if (lxd.Identity.LanrovelSoftwareIdentification == null)
            {
                return pdbId;
            }
            if (string.IsNullOrEmpty(lxd.Identity.LanrovelSoftwareIdentification.EncodedType))
            {
                return pdbId;
            }
            // Cases match the encoded type exactly, case included, and override any PDBID taken
            // from the enclosing description.
            switch (lxd.Identity.LanrovelSoftwareIdentification.EncodedType)
            {
                case "E94AYCEN":
                    pdbId = "PDB12102004102201";
                    break;
                case "E94AYFLF":
                    pdbId = "PDB24102005142800";
                    break;
                case "E94AYCCA":
                    pdbId = "PDB05122005111100";
                    break;
            }            
            return pdbId;
        }
        #endregion

        #region Implementation of IFunctionStrategy

        /// <summary>
        /// Gets or sets the context in which the function strategy is used.
        /// Used to serve as a presenter for whatever is required to implement the function specified by this interface.
        /// </summary>
        /// <value>The context.</value>
        public object Context { get; set; }

        #endregion
    }
}
