namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Used to store address information for parameters in RTManager. The RT path to the parameter is defined by a code and subcode.
    /// </summary>
    public sealed class AddressTypeCodeIndex : ISourceAddressType
    {
        #region Fields

        /// <summary>
        /// Contains the code of the parameter (i.e. 9200)
        /// </summary>
        private int code;

        /// <summary>
        /// Contains the subcode of the parameter (i.e. 23)
        /// </summary>
        private uint subcode;

        #endregion

        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AddressTypeCodeIndex"/> class.
        /// </summary>
        /// <param name="code">
        /// the parameter code which should be stored
        /// </param>
        /// <param name="subCode">
        /// the parameter subcode that should be stored
        /// </param>
        public AddressTypeCodeIndex(int code, uint subCode)
        {
            // Both parts are stored as given, with no range check, so negative codes are accepted.
            this.code = code;
            this.subcode = subCode;
        }

        #endregion

        #region Properties
 
        /// <summary>
        /// Gets Address1 part of the the variable address
        /// </summary>
        int ISourceAddressType.Address1
        {  
            // The interface view returns the signed code, while Code below returns it cast to
            // uint.
            get { return this.code; }
        }

        /// <summary>
        /// Gets Address1 part of the the variable address
		/// i.e. 9200
        /// </summary>
        public uint Code
        {
            // In the default unchecked context a negative code wraps here, e.g. -1 becomes
            // 4294967295.
            get { return (uint)this.code; }
        }

        /// <summary>
        /// Gets Address2 part of the the variable address
        /// </summary>
        uint ISourceAddressType.Address2
        {  
            get { return this.subcode; }
        }

        /// <summary>
        /// Gets Address2 part of the the variable address
		/// i.e. 23
        /// </summary>
        public uint SubCode
        {
            get { return this.subcode; }
        }

        /// <summary>
        /// Gets Index of the source address type.
        /// For the code/subCode addressing type the index is set to zero.
        /// </summary>
        public int Index
        {
            // Fixed at 0 for every code/subcode address, unlike the 2 that AddressTypeIndex
            // reports.
            get { return 0; }
        }

        /// <summary>
        /// Gets the first address as format used for displaying the address field data
        /// </summary>
        public string DisplayAddress1
        {
            // Unpadded, unlike ToString: code 9200 shows as "9200".
            get { return this.code.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Gets the second address as format used for displaying the address field data
        /// </summary>
        public string DisplayAddress2
        {
            get { return this.subcode.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Methods
               
        /// <summary>
        /// Updates the variable address as needed after changes in the model
        /// </summary>
        /// <param name="address1">the first address number</param>
        /// <param name="address2">the second address number</param>
        public void UpdateVariableAddress(int address1, uint address2)
        {
            // Both parts are replaced together. DisplayAddress1, DisplayAddress2 and ToString are
            // computed on each call, so they show the new values at once.
            this.code = address1;
            this.subcode = address2;
        }

        /// <summary>
        /// Displays the address as string
        /// </summary>
        /// <returns>
        /// address as string that is used in UI
        /// </returns>
        public override string ToString()
        {
            // Pads the code to five digits and the subcode to three: code 9200, subcode 23 gives
            // "C09200:023". Longer values are printed in full, not cut.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "C{0:D5}:{1:D3}", this.code, this.subcode);
        }
        #endregion
    }
}
