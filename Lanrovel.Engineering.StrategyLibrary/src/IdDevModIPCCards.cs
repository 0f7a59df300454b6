using System;
using Unity;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using System.Linq;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// IID for identifying plug-in cards
    /// </summary>
    [StrategyComponent]
    public class IdDevModIPCCards : IDeviceModuleIdentification, IConnectionStrategy
    {
        /// <summary>
        /// Communication interface for device identification
        /// </summary>
        [Dependency]
        public IOnlineIdentification OnlineIdentification { get; set; }

        /// <summary>
        /// LXD main file manager serive
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// Identification strategy needs established Connection   
        /// </summary>
        public IConnection Connection { get; set; }

        /// <summary>
        /// Validates on a physical level whether the passed device module is in use.
        /// </summary>
        /// <param name="slotDescription">Slot for this device module</param>
        /// <returns>True if a device module is present</returns>
        public bool IsInUse(ISlotDescription slotDescription)
        {
            //ETI submodule is not in use, because it is dummy slot
            if (slotDescription.Offset == 0)
            {
                return false;
            }

            // The class id of a card sits in code offset + 1, subindex 0. For example, the card at
            // offset 1 is read from code 2.
            var cid = new CodeId((slotDescription.Offset + 1), 0);
            var result = OnlineIdentification.ReadString(Connection, cid);
            // A failed read counts as "no card present", not as an error.
            if (result.HasError)
            {
                return false;
            }

            // result is null if module is not responding
            var strclassid = result.ResultObject;

            // A card that does not respond gives null or an empty string, and both count as "not
            // in use".
            if (string.IsNullOrEmpty(strclassid))
            {
                return false;
            }
            
            // "RCARD" is passed from communication in case of the RCard. Therefore the RCard
            // is always inserted, but we want to know, if a rcard was found or not
            if (strclassid.ToUpperInvariant().Equals("RCARD"))
            {
                // The RCard is always reported as present, so the literal "RCARD" (in any letter
                // case) is treated as "no card found".
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Validates on a physical level whether a device module is present and whether this module is in fact the one specified by the given device module description.
        /// </summary>
        /// <param name="slotDescription">Slot for this device module</param>
        /// <param name="deviceModuleDescription">Device module description to use for validation</param>
        /// <returns>True if compatible</returns>
        public bool IsCompatible(ISlotDescription slotDescription, IDeviceModuleDescription deviceModuleDescription)
        {
            // This uses the same code as IsInUse, but it skips the offset-0 and "RCARD" checks.
            // The slot's usage should be settled before calling it.
            var cid = new CodeId((slotDescription.Offset + 1), 0);
            var result = OnlineIdentification.ReadString(Connection, cid);

            if(result.HasError)
                return false;

            var strclassid = result.ResultObject;
			if(strclassid == null)
                return false;

            // The comparison is exact and case-sensitive, so the description's encoded type must
            // match the string the device returns character for character.
            return deviceModuleDescription.Identity.EncodedType.Equals(strclassid);
        }

        /// <summary>
        /// Reads the online version of this plug-in card.
        /// </summary>
        /// <param name="slotDescription">Slot of the eventually present plug-in card.</param>
        /// <returns>Always null, no version is readable for this plug-in card.</returns>
        public Version ReadOnlineModuleVersion(ISlotDescription slotDescription)
        {
            // Callers must accept null; these cards never report a version.
            return null;
        }
    }
}
