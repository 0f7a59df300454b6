/*
 * Hands fixed values to the shared base interface control: a number, two string keys, an image
 * resource and an empty integer list.
 */
using System.Collections.Generic;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.ElectronicGearbox
{
    public class InterfaceControl : Common.InterfaceControl
    {
        #region Constructors
        /// <summary>
        /// Takes no arguments, so every instance passes the base identical constants.
        /// </summary>
        public InterfaceControl()
            : base(20544,
                   "PdIdTechnologyApplicationElectronicGearbox",
                   "PdIdElectronicGearboxSignalFlow",
                   Resource.ic_ta_electronic_gear_100x100,
                   new List<int>())
        {
        }
        #endregion
    }
}
