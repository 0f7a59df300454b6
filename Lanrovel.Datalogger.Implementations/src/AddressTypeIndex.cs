namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;
    using System.Globalization;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Used to store address information for process data in RTManager. The RT path to the process data is defined by an index and an element number.
    /// </summary>
    public sealed class AddressTypeIndex : ISourceAddressType
    {
        #region Fields

        /// <summary>
		/// Contains the real module index of the address
        /// </summary>
        private int addressModuleId;

        /// <summary>
        /// Contains the real element number of the variable
        /// </summary>
        private uint addressElementNumber;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AddressTypeIndex"/> class.
        /// </summary>
        /// <param name="addressModuleId">
        /// the parameter code which should be stored
        /// </param>
        /// <param name="addressElementNumber">
        /// the parameter subcode that should be stored
        /// </param>
        public AddressTypeIndex(int addressModuleId, uint addressElementNumber)
        {
            // Both parts are stored as given, with no range check.
            this.addressModuleId = addressModuleId;
            this.addressElementNumber = addressElementNumber;
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Gets the module Id of the variable address
        /// </summary>
        public int ModuleId
        {
            get { return this.addressModuleId; }
        }

        /// <summary>
        /// Gets Address1 part of the the variable address
        /// </summary>
        int ISourceAddressType.Address1
        {  
            // The interface view returns the stored module id itself, not the value shown by
            // DisplayAddress1.
            get { return this.ModuleId; }
        }
        
        /// <summary>
        /// Gets the element number of the variable address
        /// </summary>
        public uint ElementNumber
        {
            get { return this.addressElementNumber; }
        }

        /// <summary>
        /// Gets Address2 part of the the variable address
        /// </summary>
        uint ISourceAddressType.Address2
        {  
            get { return this.ElementNumber; }
        }

        /// <summary>
        /// Gets index of the source address
        /// </summary>
        public int Index
        {
            // Fixed at 2 for every index/element address, unlike the 0 that AddressTypeCodeIndex
            // reports.
            get { return 2; }
        }

        /// <summary>
        /// Gets the first address as format used for displaying the address field data
        /// </summary>
        public string DisplayAddress1
        {
            // Shows 24575 minus the stored module id, in hex without padding: id 0 gives "0x5FFF"
            // and id 26 gives "0x5FE5". Ids above 24575 give a negative difference, which X prints
            // in 32-bit two's complement (24576 gives "0xFFFFFFFF").
            get { return string.Format(CultureInfo.InvariantCulture, "0x{0:X}", 24575 - this.ModuleId); }
        }

        /// <summary>
        /// Gets the second address as format used for displaying the address field data
        /// </summary>
        public string DisplayAddress2
        {
            get { return this.ElementNumber.ToString(CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the variable address as needed after changes in the model
        /// </summary>
        /// <param name="address1">the index</param>
        /// <param name="address2">the element number</param>
        public void UpdateVariableAddress(int address1, uint address2)
        {
            // Both parts are replaced together, and the display strings follow at once because
            // they are computed on each call.
            this.addressModuleId = address1;
            this.addressElementNumber = address2;
        }

        /// <summary>
        /// Displays the address as string
        /// </summary>
        /// <returns>
        /// address as string that is used in UI
        /// </returns>
        public override string ToString()
        {           
            // Prints the stored module id, not the difference that DisplayAddress1 shows, padded
            // to at least four hex digits: id 26 with element 3 gives "0x001A:3".
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X4}:{1:D}", this.addressModuleId, this.addressElementNumber);
        }

        #endregion
    }
}
