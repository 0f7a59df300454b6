/*
 * Mutable description of one logged variable: its address (code, subcode, address format and bit),
 * the value ranges of its data type and of the user, its unit and decimal places, the device it
 * belongs to, and how its curve is drawn. Raw bytes for the Y, X and quality values come in
 * through the Update methods, which copy the input into a new list, and go out as read-only
 * wrappers. Most members are plain get/set over fields with no validation, and a few fields start
 * with values other than the type's default.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;

    public class XmlVariable
    {
        private string variableName;
        private int code;
        private uint subCode;
        private int addressFormat;
        /// <summary>
        /// The data-type limits start at 0 and are stored as doubles whatever the variable's own
        /// type is.
        /// </summary>
        private double dataTypeMaxValue;
        private double dataTypeMinValue;
        /// <summary>
        /// Null until assigned; the setter accepts any Type.
        /// </summary>
        private Type systemMappedDataType;
        private double userMaxValue;
        /// <summary>
        /// The user limits and the data-type limits are independent pairs. No setter compares a
        /// minimum with its maximum, or the user range with the data-type range.
        /// </summary>
        private double userMinValue;
        /// <summary>
        /// userUnit and deviceName start as empty strings, not null.
        /// </summary>
        private string userUnit = string.Empty;
        private bool isBitMeaning = false;
        private int bitNumber;
        private string deviceName = string.Empty;
        private int defaultAfterComma;
        /// <summary>
        /// Each byte list stays null until its Update method runs, and until then its getter
        /// returns null rather than an empty collection.
        /// </summary>
        private List<byte> curveYValues;
        private List<byte> curveXValues;
        private List<byte> curveQualityValues;
        private bool isScaleTypeTime;
        /// <summary>
        /// Holds a reference to an identity object that is shared, not copied.
        /// </summary>
        private IDeviceIdentity deviceIdentity;
        private short channelNumber;
        /// <summary>
        /// Defaults to the empty Color until a caller assigns one.
        /// </summary>
        private Color curveColor;
        private bool isDiscardedChannel;
        /// <summary>
        /// A new variable starts visible.
        /// </summary>
        private bool isVisible = true;
        private bool curveInverse;
        private double yPosition;
        /// <summary>
        /// Starts at 1 rather than 0; the Y offset next to it starts at 0.
        /// </summary>
        private double divYInternValue = 1;
        private double offsetYInternValue;
        /// <summary>
        /// Not created by the constructor, so it is null until a caller assigns a collection.
        /// </summary>
        private CurvePoints curvePointCollection;
        /// <summary>
        /// Null means no actual range has been set, which stays distinct from a range of 0.
        /// </summary>
        private double? actualRangeMin = null;
        private double? actualRangeMax = null;

        #region Constructor

        public XmlVariable()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicates if this variable is of Scale type 
        /// Time.
        /// </summary>
        private bool IsScaleTypeTime
        {
            get
            {
                return this.isScaleTypeTime;
            }
            set
            {
                this.isScaleTypeTime = value;
            }
        }

        public string Name
        {
            get
            {
                return this.variableName;
            }

            set
            {
                this.variableName = value;
            }
        }

        public ReadOnlyCollection<byte> CurveYValues
        {
            get
            {
                if (this.curveYValues != null)
                {
                    // AsReadOnly wraps the current list without copying it. An Update call
                    // replaces the list, so a wrapper taken earlier keeps showing the old bytes.
                    return this.curveYValues.AsReadOnly();
                }
                else
                {
                    return null;
                }
            }
        }

        public void UpdateCurveYValues(IEnumerable<byte> curveVerticalValues)
        {
            // Copies the input, so later changes to the caller's sequence do not reach this list.
            // A null argument makes the List constructor throw ArgumentNullException, and the old
            // list is kept.
            this.curveYValues = new List<byte>(curveVerticalValues);
        }

        public ReadOnlyCollection<byte> CurveXValues
        {
            get
            {
                if (this.curveXValues != null)
                {
                    // Gives the same kind of read-only view as CurveYValues, over the list most
                    // recently stored by UpdateCurveXValues.
                    return this.curveXValues.AsReadOnly();
                }
                else
                {
                    return null;
                }
            }
        }

        public ReadOnlyCollection<byte> CurveQualityValues
        {
            get
            {
                if (this.curveQualityValues != null)
                {
                    return this.curveQualityValues.AsReadOnly();
                }
                else
                {
                    return null;
                }
            }
        }

        public void UpdateCurveXValues(IEnumerable<byte> curveHorizontalValues)
        {
            this.curveXValues = new List<byte>(curveHorizontalValues);
        }

        public void UpdateCurveQualityValues(byte[] curveQuality)
        {
            // Takes an array where the other two Update methods take any sequence, but copies it
            // in the same way.
            this.curveQualityValues = new List<byte>(curveQuality);
        }

        public int Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        public uint SubCode
        {
            get
            {
                return this.subCode;
            }

            set
            {
                this.subCode = value;
            }
        }

        public int AddressFormat
        {
            get
            {
                return this.addressFormat;
            }

            set
            {
                this.addressFormat = value;
            }
        }

        public Type SystemMappedDataType
        {
            get
            {
                return this.systemMappedDataType;
            }

            set
            {
                this.systemMappedDataType = value;
            }
        }

        public double UserMaxValue
        {
            get
            {
                return this.userMaxValue;
            }

            set
            {
                this.userMaxValue = value;
            }
        }

        public double UserMinValue
        {
            get
            {
                return this.userMinValue;
            }

            set
            {
                this.userMinValue = value;
            }
        }

        public double DataTypeMaxValue
        {
            get
            {
                return this.dataTypeMaxValue;
            }

            set
            {
                this.dataTypeMaxValue = value;
            }
        }

        public double DataTypeMinValue
        {
            get
            {
                return this.dataTypeMinValue;
            }

            set
            {
                this.dataTypeMinValue = value;
            }
        }

        public string UserUnit
        {
            get
            {
                return this.userUnit;
            }

            set
            {
                this.userUnit = value;
            }
        }

        /// <summary>
        /// DisplayName and Name read and write the same variableName field, so setting either one
        /// changes both.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.variableName;
            }

            set
            {
                this.variableName = value;
            }
        }

        public bool IsBitMeaning
        {
            get
            {
                return this.isBitMeaning;
            }

            set
            {
                this.isBitMeaning = value;
            }
        }

        public int BitNumber
        {
            get
            {
                return this.bitNumber;
            }

            set
            {
                this.bitNumber = value;
            }
        }

        public string DeviceName
        {
            get
            {
                return this.deviceName;
            }

            set
            {
                this.deviceName = value;
            }
        }

        /// <summary>
        /// Any int is accepted, negative ones included.
        /// </summary>
        public int DefaultAfterComma
        {
            get
            {
                return this.defaultAfterComma;
            }

            set
            {
                this.defaultAfterComma = value;
            }
        }

        /// <summary>
        /// Stored as a short, the same type as IChannel.ChannelNumber.
        /// </summary>
        public short ChannelNumber
        {
            get
            {
                return this.channelNumber;
            }

            set
            {
                this.channelNumber = value;
            }
        }

        /// <summary>
        /// A plain flag; setting it changes no other field here.
        /// </summary>
        public bool IsDiscardedChannel
        {
            get
            {
                return this.isDiscardedChannel;
            }

            set
            {
                this.isDiscardedChannel = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                this.isVisible = value;
            }
        }

        public CurvePoints CurvePointCollection
        {
            get
            {
                return this.curvePointCollection;
            }

            set
            {
                // Kept by reference, so points added through the assigned CurvePoints show up here
                // as well.
                this.curvePointCollection = value;
            }
        }

        public Color CurveColor
        {
            get
            {
                return this.curveColor;
            }

            set
            {
                this.curveColor = value;
            }
        }

        public bool CurveInverse
        {
            get
            {
                return this.curveInverse;
            }

            set
            {
                this.curveInverse = value;
            }
        }

        /// <summary>
        /// Any value is accepted here, including the 0 that the field's initializer avoids.
        /// </summary>
        public double DivYInternValue
        {
            get
            {
                return this.divYInternValue;
            }

            set
            {
                this.divYInternValue = value;
            }
        }

        public double YScalePosition
        {
            get
            {
                return this.yPosition;
            }

            set
            {
                this.yPosition = value;
            }
        }

        public double OffsetYInternValue
        {
            get
            {
                return this.offsetYInternValue;
            }

            set
            {
                this.offsetYInternValue = value;
            }
        }

        /// <summary>
        /// An auto-property, unlike the field-backed members, and false until set.
        /// </summary>
        public bool IsCodeVariable
        {
            get;
            set;
        }

        public IDeviceIdentity DeviceIdentity
        {
            get
            {
                return this.deviceIdentity;
            }

            set
            {
                this.deviceIdentity = value;
            }
        }

        /// <summary>
        /// Nullable, unlike the other doubles here, so that unset stays distinct from 0.
        /// </summary>
        public double? ActualRangeMin
        {
            get
            {
                return this.actualRangeMin;
            }
            set
            {
                this.actualRangeMin = value;
            }
        }

        public double? ActualRangeMax
        {
            get
            {
                return this.actualRangeMax;
            }
            set
            {
                this.actualRangeMax = value;
            }
        }

        #endregion
    }
}
