using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// Implementation of the ILfwFileSingle interface.
    /// </summary>
    public class LfwFileExtended : ILfwFileSingle
    {
        #region member

        private byte[] firmwareBuffer;

        #endregion member

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LfwFileExtended"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        public LfwFileExtended(uint content)
        {
            this.Chosen = false;
            this.VariantNo = 0;
            this.HardwareIdentString = string.Empty;
            this.HardwareInterfaceId = 0U;
            this.Content = content;
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Gets the firmware buffer.
        /// </summary>
        /// <value>
        /// The firmware buffer.
        /// </value>
        public ReadOnlyCollection<byte> FirmwareBuffer
        {
            get
            {
                if (this.firmwareBuffer == null)
                {
                    return null;
                }

                return new ReadOnlyCollection<byte>(this.firmwareBuffer);
            }
        }

        /// <summary>
        /// Gets the size of the firmware.
        /// </summary>
        /// <value>
        /// The size of the firmware.
        /// </value>
        public uint FirmwareSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the firmware checksum.
        /// </summary>
        /// <value>
        /// The firmware checksum.
        /// </value>
        public uint FirmwareChecksum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the hardware interface identifier.
        /// </summary>
        /// <value>
        /// The hardware interface identifier.
        /// </value>
        public uint HardwareInterfaceId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets hardware identifier string.
        /// </summary>
        /// <value>
        /// The hardware identifier string.
        /// </value>
        public string HardwareIdentString
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the number of variants.
        /// </summary>
        /// <value>
        /// The variant number.
        /// </value>
        public uint VariantNo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>
        /// The content.
        /// </value>
        public uint Content
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether chosen.
        /// </summary>
        /// <value>
        ///   <c>true</c> if chosen; otherwise, <c>false</c>.
        /// </value>
        public bool Chosen
        {
            get;
            set;
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Sets the firmware buffer.
        /// Buffer depends on the Firmware Size.
        /// </summary>
        /// <param name="headerSize">Size of the header.</param>
        /// <param name="offsetInLfw">The offset in LFW.</param>
        /// <param name="fsFile">The file stream.</param>
        /// <returns>next offset</returns>
        public uint SetFirmwareBuffer(uint headerSize, uint offsetInLfw, System.IO.Stream fsFile)
        {
            if (fsFile == null)
            {
                return offsetInLfw;
            }

            // Create buffer from file
            if (this.FirmwareSize > 0)
            {
                this.firmwareBuffer = new byte[this.FirmwareSize];
                // The image starts after the header plus the sizes of all earlier images, for
                // example header 64 and offset 1000 seek to 1064.
                fsFile.Seek(headerSize + offsetInLfw, SeekOrigin.Begin);
            }

            if (this.FirmwareBuffer != null)
            {
                // A single Read call may return fewer bytes than asked; the offset still moves on
                // by the full size.
                fsFile.Read(this.firmwareBuffer, 0, (int)this.FirmwareSize);
            }

            // Update file offset
            offsetInLfw += this.FirmwareSize;

            return offsetInLfw;
        }

        /// <summary>
        /// Gets the minimum boot loader version for this binary
        /// </summary>
        public string MinBootLoaderVersion { get; internal set; }

        #endregion methods
    }

    /// <summary>
    /// LfwExtended class for binary handling
    /// Holds list of up to VAR_LANROVEL_MDPR_LFW_BIN_CONT_COUNT bins (ILfwFile).
    /// </summary>
    public class LfwExtended
    {
        #region member

        private List<ILfwFileSingle> listOfBin;

        #endregion member

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LfwExtended"/> class.
        /// </summary>
        public LfwExtended()
        {
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Gets a list of bins inside the LFW file.
        /// </summary>
        /// <value>
        /// The list of bins.
        /// </value>
        public ReadOnlyCollection<ILfwFileSingle> ListOfBin
        {
            get
            {
                if (this.listOfBin != null && this.listOfBin.Count > 0)
                {
                    return new ReadOnlyCollection<ILfwFileSingle>(this.listOfBin);
                }

                return null;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Generates the bin list. Also gets the firmware buffer!
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="binLength">Length of the bin.</param>
        /// <param name="extendedData">The extended data.</param>
        public void GenerateBinList(string fileName, uint binLength, ExtendedCommentData extendedData)
        {
            ////////////////////////////////////////////////////////////////////////////////
            //                                                                            //
            // Input:  -> extendedData                                                    //
            // (provides information about the contents of the LFW)                       //
            //                                                                            //
            // Output: => listOfBin                                                       //
            // (information about those parts of the LFW that are currently active)       //
            //                                                                            //
            ////////////////////////////////////////////////////////////////////////////////
            FileStream fsFile = File.Open(fileName, FileMode.Open, FileAccess.Read);
            // Everything before the last binLength bytes counts as header; binLength larger than
            // the file wraps to a huge uint.
            uint headerSize = (uint)fsFile.Length - binLength;

            if (this.listOfBin != null)
            {
                this.listOfBin.Clear();
            }
            else
            {
                this.listOfBin = new List<ILfwFileSingle>();
            }

            // Create the bit field for identifying
            // active controllers (parts of the LFS file that are not bypassed)
            BitField deSelect = new BitField();
            // Every bit is set, then the mask keeps only controllers marked present in the
            // content, so skipped controllers are passed over.
            deSelect.FillField();
            deSelect.Mask = extendedData.Content;

            // init
            bool newController = true;
            uint currentController = 0;
            uint offsetInLfw = 0;

            if (extendedData.FileEntries == null || extendedData.FileEntries.Count == 0)
            {
                // no files! -> exit
                fsFile.Close();
                return;
            }

            foreach (ILfwFileSingle item in extendedData.FileEntries)
            {
                // If a new controller detected, initialize variables
                if (newController)
                {
                    // The controller is a single bit value such as 1, 2, 4, found as the next set
                    // bit above the current one.
                    currentController = GetNextUsedController(deSelect, currentController);
                    newController = false;
                }

                // Get maximum number of variants supported by controller
                uint currentVarLimit = extendedData.GetMaxNumberOfVariantsForController(currentController);

                // ЗАПОЛНИТЬ ЭКЗЕМПЛЯР КЛАССА из тех данных, которые пришли
                // А именно, создать новый и добавить его в список
                LfwFileExtended lfwInstance = new LfwFileExtended(currentController);
                this.listOfBin.Add(lfwInstance);
                lfwInstance.FirmwareSize = item.FirmwareSize;
                lfwInstance.FirmwareChecksum = item.FirmwareChecksum;
                lfwInstance.VariantNo = item.VariantNo;
                lfwInstance.HardwareInterfaceId = item.HardwareInterfaceId;
                lfwInstance.HardwareIdentString = item.HardwareIdentString;
                lfwInstance.MinBootLoaderVersion = item.MinBootLoaderVersion;

                offsetInLfw = lfwInstance.SetFirmwareBuffer(headerSize, offsetInLfw, fsFile);

                // Reset after maximum number of Appl per Ctrl is reached after calculation
                if (lfwInstance.VariantNo == 0 || lfwInstance.VariantNo >= currentVarLimit)
                {
                    newController = true;
                }
            }

            fsFile.Close();
        }

        /// <summary>
        /// Gets the next used controller.
        /// </summary>
        /// <param name="deselect">The deselect. Bit field identifieng the controllers to deselect.</param>
        /// <param name="currentController">The current controller.</param>
        /// <returns>The controller identifier.</returns>
        public static uint GetNextUsedController(BitField deselect, uint currentController)
        {
            // Search next used controller
            // ( use bit field/saved Controller compare, invalid container bypass )
            // Transform current loop counter into used bit field
            int literation = 0;
            for (; literation < 11; literation++)
            {
                // Looks for the lowest set mask bit greater than the current controller; starting
                // from 0 this finds the lowest set bit.
                if (((0x01 << literation) > currentController) && ((deselect.Mask & (uint)(0x01 << literation)) != 0))
                {
                    // compare: Found next Controller!!!
                    break;
                }
            }

            // If no bit up to 10 matches the loop ends at 11 and returns 2048, which lies outside
            // the searched range.
            return Convert.ToUInt32(1 << literation, System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion methods
    }
}
