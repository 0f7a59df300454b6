using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
namespace Lanrovel.Datalogger.Core {
	public class 	DataSetCollectionUpdatedEventArgs 	: 	EventArgs    	{ 
	#region - - - - - - Data Member - - - - - -
			private DataSetCollectionOperation	operation;
			private	IDataSet					dataSet;
	#endregion

	#region - - - - - - Constructor - - - - - -	
		public DataSetCollectionUpdatedEventArgs( DataSetCollectionOperation operation, IDataSet dataSet ) {
			this.operation = operation;
			this.dataSet   = dataSet;
		}
	#endregion	

	#region - - - - - -  Public Properties  - - - - - -	
		public IDataSet DataSet {
			get {
				return dataSet; 
			}
		}
		public DataSetCollectionOperation Operation {
			get {
				return operation; 
			}
		}
	#endregion
	}

	public class ActiveDataSetChangedEventArgs : EventArgs {
		private IDataSet activeDataSet;

		public ActiveDataSetChangedEventArgs(IDataSet activeDataSet)
		{
			this.activeDataSet = activeDataSet;
		}

		public IDataSet ActiveDataSet
		{
			get { return activeDataSet; }
		}

	}	
	
	/// <summary>
	/// Channel status event args
	/// </summary>
	public class ChannelStatusEventArgs : EventArgs {
		private bool                            errorStatus;
        private string errorMessage;
		private IEnumerable<IChannel>	        channels;
		private Dictionary<int, bool>           errorStatusCollection = new Dictionary<int,bool>();
        private Dictionary<int, string> errorMessageCollection = new Dictionary<int, string>();

		public ChannelStatusEventArgs(bool error, IEnumerable<IChannel> channels, string errorMessage)
		{
			this.errorStatus    = error;
			this.channels       = channels;
			this.errorMessage   = errorMessage;
		}
        public ChannelStatusEventArgs(Dictionary<int, bool> errorCollection, IEnumerable<IChannel> channels, Dictionary<int, string> errorMessageCollection )
        {
            this.errorStatusCollection  = errorCollection;
            this.channels               = channels;
            this.errorMessageCollection = errorMessageCollection;
        }
        public IEnumerable<IChannel> Channels
		{
			get
			{
				return channels;
			}
		}
		public bool ErrorStatus
		{
			get
			{
				return errorStatus;
			}
		}
        /// <summary>
        /// Returns the Error status collection for the channels
        /// </summary>
        public Dictionary<int, bool> ErrorStatusCollection
        {
            get
            {
                return errorStatusCollection;
            }
        }
        /// <summary>
        /// Returns the Error message collection for the channels.
        /// </summary>
        public Dictionary<int, string> ErrorMessageCollection
        {
            get
            {
                return errorMessageCollection;
            }
        }
        /// <summary>
        /// Returns the Error message received from the device.
        /// </summary>
		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
		}
	}
	
	/// <summary>
	/// %Channel is used to maintain the channel collection in the application and contain information of the channels 
	/// used in the application such as channel number, variable assigned to channel, whether channel is bit type or not, etc. 
	/// Channel class consists of all methods and properties required to manage the application's channel collection.
	/// </summary>
	public class Channel : IChannel, IComparable {
		private bool isVisible = true;
		private Color curveColor;
		private bool curveInverse = false;
		private IVariable variable;
		private double divYInternValue = 1.0D;
		private double yPosition;
		private short channelNumber;
		private double offsetYInternValue;
		private CurvePoints curvePointCollection;
		private int bitNumber;
		private bool bitMeaning = false;
		private List<double> possibleDivYSliderValues;
		private List<double> possibleDivYSliderInternValues;
		private double userDecimalPosition;
		private int maximumDivYSliderIndex = 0;
		private int actualDivYSliderIndex;
		private DeviceStatus error;
		private Nullable<double> actualRangeMin;
		private Nullable<double> actualRangeMax;
		private List<object> curveYValues;
		private CurvePoints modifiedCurvePointCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="Channel"/> class.
        /// </summary>
        /// <param name="channelNumber">Channel number.</param>
        /// <param name="variable">Variable.</param>
        /// <param name="initialColor">Intial color.</param>
        public Channel(short channelNumber, IVariable variable)
            : this(channelNumber, variable, Color.Red)
        {
        }

		public Channel(
			short 			channelNumber, 
			IVariable 		variable,
			Color 			initialColor
			) {

			this.channelNumber 			= channelNumber;
			this.variable 				= variable;
			curvePointCollection 		= new CurvePoints(variable.SystemMappedDataType);
			modifiedCurvePointCollection= new CurvePoints(variable.SystemMappedDataType);
			curveYValues				= new List<object>();

			// The CurvePoints lines above already read variable.SystemMappedDataType, so a null
			// variable fails there before this check is reached. The lines below also read
			// Variable and the step list unconditionally.
			if (variable != null) {
				SetDivYUserArray();
				this.variable.VariableUserLimitsChanged += new EventHandler(OnVariableUserLimitsChanged);
			}
			// Set the default 'DivYSlider' value according to the DataType of the variable.
			double maxTypeValue = Math.Abs(this.Variable.DataTypeMaxValue);
			double minTypeValue = Math.Abs(this.Variable.DataTypeMinValue);
			double maxValue		= Math.Max(maxTypeValue, minTypeValue);
			double maxUserValue	= this.Variable.TransformInternInUser(maxValue);

            actualRangeMax   = null;
            actualRangeMin   = null;

            
			// This picks the first step that is strictly larger than the type's largest magnitude
			// in user units, so a new channel starts with a division that holds the full data-type
			// range. If no step is larger, DivYInternValue stays at its initial 1.0.
			foreach(double divYSliderValue in this.possibleDivYSliderValues) {
				if (divYSliderValue > maxUserValue) {
					this.DivYInternValue = this.variable.TransformUserInIntern(divYSliderValue, false);
					break;
				}
			}
			// The offset starts at the intern value that maps to user zero, and that intern value
			// is not necessarily 0.
			this.offsetYInternValue = this.variable.TransformUserInIntern(0.0D, false);
			this.curveColor = initialColor;
			
		}

        public event EventHandler<PropertyChangedEventArgs> UserLimitsChanged;
        /// <summary>
        /// Event raised during cursor values change in application.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> CursorValuesChanged;

		public bool GetCurveValueOkByIndex(int index)
		{
			return (this.curvePointCollection != null && (this.curvePointCollection[index] != null && CurvePointCollection[index].ValueOk ));
		}
		public bool Visible {
			get {
				return isVisible;
			}
			set {
				isVisible = value;
			}
		}

		public CurvePoints CurvePointCollection {
			get {
				return curvePointCollection;
			}
			set {
				curvePointCollection = value;
			}
		}

		public IVariable Variable {
			get {
				return variable;
			}
		}

		public short ChannelNumber {
			get {
				return channelNumber;
			}
		}

		public int BitNumber {
			get {
				return bitNumber;
			}
			set {
				bitNumber = value;
			}
		}

		public bool BitMeaning {
			get {
				return bitMeaning;
			}
			set {
				bitMeaning = value;
			}
		}

		public Color CurveColor {
			get {
				return curveColor;
			}
			set {
				curveColor = value;
			}
		}

		public bool CurveInverse {
			get {
				return curveInverse;
			}
			set {
				curveInverse = value;
			}
		}

		public double DivYInternValue {
			get {
				return divYInternValue;
			}
			set {
				divYInternValue = value;
			}
		}

		public double YPosition {
			get {
				return yPosition;
			}
			set {
				yPosition = value;
			}
		}

		public double OffsetYInternValue {
			get {
				return offsetYInternValue;
			}
			set {
				offsetYInternValue = value;
			}
		}

		public double UserDecimalPosition {
			get {
				return userDecimalPosition;
			}
		}

		public int MaximumDivYSliderIndex {
			get {
				return maximumDivYSliderIndex;
			}
		}
		public int ActualDivYSliderIndex {
			get {
				return actualDivYSliderIndex;
			}
		}
		public Nullable<double> LineValue {get; private set;}
		public Nullable<double> RulerValue {get; private set;}

        /// <summary>
        /// Set the cursor values in Channel
        /// </summary>
        /// <param name="lineValue">Time cursor</param>
        /// <param name="rulerValue">Measure cursor</param>
        public void SetCursorValues(Nullable<double> lineValue, Nullable<double> rulerValue)
        {
            this.LineValue      = lineValue;
            this.RulerValue     = rulerValue;
            if (CursorValuesChanged != null)
            {
                CursorValuesChanged(this, new PropertyChangedEventArgs(Property.CurCursorValues));
            }
        }
        /// <summary>
        /// Returns the x axis value.
        /// </summary>
        public double GetCurveXValueByIndex(int index)
		{
			
			if (this.curvePointCollection != null && (this.curvePointCollection[index] != null))
			{
                return Convert.ToDouble(CurvePointCollection[index].ValueX, System.Globalization.CultureInfo.InvariantCulture);
			}
			return 0d;
		}
		public double DivYUserValue {
			get {
				// The y axis divison is displayed as intern value so it is converted into equilent user value at out level.
				return this.Variable.TransformInternInUser(this.DivYInternValue);
			}
		}

		/// <summary>
		/// An empty or null collection gives 0. An index out of range still throws.
		/// </summary>
		public double GetOriginalCurveYValue(int index)	{
			if (curvePointCollection == null || curvePointCollection.Count == 0)
				return 0.0D;

			return Convert.ToDouble(this.curvePointCollection[index].ValueY, CultureInfo.InvariantCulture) ;
		}

        /// <summary>
        /// Gets the Y-axis values with actual datatype as per the properties 'SystemMappedDataType'      
        /// </summary>
		/// <value>The get original curve Y values.</value>
		public ReadOnlyCollection<Object> GetOriginalCurveYValues {
			get {
				if (curvePointCollection == null || curvePointCollection.Count == 0)
					return null;

				// The same list instance is cleared and refilled on every read, so a collection
				// returned earlier changes when this property is read again.
				curveYValues.Clear();
				int count = curvePointCollection.Count;
				for (int ct = 0; ct < count; ct++)
					curveYValues.Add(Convert.ChangeType(this.curvePointCollection[ct].ValueY, variable.SystemMappedDataType, CultureInfo.InvariantCulture));
				return this.curveYValues.AsReadOnly();
			}
		}

        /// <summary>
        /// Gets the Sorted Y-axis values with actual datatype as per the properties 'SystemMappedDataType' 
        /// </summary>
        /// <value>The get original curve Y values.</value>
		public ReadOnlyCollection<Object> SortedGetOriginalCurveYValues {
			get {
				if (curvePointCollection != null)
				{
					if (this.curvePointCollection != null && this.curvePointCollection.Count > 0)
					{
						Type type = variable.SystemMappedDataType;
						int count = curvePointCollection.Count;
						// Unlike GetOriginalCurveYValues, this builds a fresh list, so sorting it
						// leaves the shared cache untouched.
						List<object> curveYValues = new List<object>();
						
						for (int ct = 0; ct < count; ct++)
							curveYValues.Add(Convert.ChangeType(this.curvePointCollection[ct].ValueY, type, CultureInfo.InvariantCulture));
						curveYValues.Sort();
						return curveYValues.AsReadOnly();

					}
				}
				return null;
			}
		}

		public double GetUserCurveYValueByIndex(int index)
		{
			int sign = 0;
			// For inverted curves the user value is negated after scaling, so the curve is
			// mirrored about user zero.
			if (CurveInverse)
				sign = -1;
			else
				sign = +1;
	            // This scales linearly from the data-type range onto the user range. It does not
	            // use the channel's offset or division.
	            return Datalogger.Core.HelperClasses.Utility.TransformInternInUser(
				Variable.DataTypeMinValue, 
				Variable.DataTypeMaxValue, 
				Variable.UserMinValue,
				Variable.UserMaxValue, 
				Convert.ToDouble(this.curvePointCollection[index].ValueY, CultureInfo.InvariantCulture))*sign;
		}


		public bool HasCurvePoints
		{
			get
			{
				if (this.curvePointCollection != null && this.curvePointCollection.Count > 0)
				{
					return true;
				}
				return false;
			}
		}

		public double OffsetYUserValue
		{
			get
			{
				return this.variable.TransformInternInUser(this.OffsetYInternValue);
			}
		}

		public void VariableUserLimitsChanged()
		{
            // This is user units per intern count. For example, a user range of 0 to 100 over an
            // intern range of 0 to 1000 gives 0.1. A type whose min equals its max would divide by
            // zero here.
            double userResolution = Math.Abs((variable.UserMaxValue - variable.UserMinValue) / (variable.DataTypeMaxValue - variable.DataTypeMinValue));
            this.userDecimalPosition = Datalogger.Core.HelperClasses.Utility.GetUserDecimalPosition(userResolution, variable.DefaultAfterComma);

			// The step list has to be rebuilt before the offset and the division are re-snapped,
			// because both are rounded against the new limits.
			this.SetDivYUserArray();	
			// Adjust the offset with the current decimal position.
			if (Datalogger.Core.HelperClasses.Utility.GetRoundedValue(this.OffsetYUserValue, this.userDecimalPosition) == 0.0D)
			{
				this.OffsetYInternValue = this.variable.TransformUserInIntern(0.0D, false);
			}
			else 
			{
				this.OffsetYInternValue = this.variable.TransformUserInIntern(this.OffsetYUserValue, false);
			}
            // Raise the event for Y-axis grid lines update, curve points values update. It refreshes curve with the latest user limits.
		    if (this.UserLimitsChanged != null)
		    {
		        this.UserLimitsChanged(this, new PropertyChangedEventArgs(Property.CurClickedUserLimits));
		    }

			// The division moves up to the first step that is at least the current division in
			// user units. The method returns as soon as one is found, and if none qualifies the
			// division stays as it is.
			foreach (double divYSliderValue in this.possibleDivYSliderValues)
			{
				double divYInternValue = this.DivYInternValue;
				if (divYSliderValue >= variable.TransformInternInUser(divYInternValue))
				{
					this.DivYInternValue = variable.TransformUserInIntern(divYSliderValue, false);
					return;
				}
			}
		}

		/// <summary>
		/// Gets the valid digits.
		/// </summary>
		/// <returns></returns>
		private double GetValidDigits()
		{
		    double userResolution = Math.Abs((variable.UserMaxValue - variable.UserMinValue) / (variable.DataTypeMaxValue - variable.DataTypeMinValue));
		    this.userDecimalPosition = Datalogger.Core.HelperClasses.Utility.GetUserDecimalPosition(userResolution, variable.DefaultAfterComma);
			return this.userDecimalPosition;
		}

		/// <summary>
		/// Sets the div Y user array.
		/// </summary>
		private void SetDivYUserArray()
		{
			short  ct = -1;
			int iv     = 0;	
			double BiggerAbsValue;
			double validDigits;
			double multifact;
			double[] possibleDivYSliderVals=null;

			validDigits = GetValidDigits();
			if (Math.Abs(variable.UserMaxValue)>Math.Abs(variable.UserMinValue))
			{
				BiggerAbsValue = Math.Abs(variable.UserMaxValue);
			}
			else
			{
				BiggerAbsValue = Math.Abs(variable.UserMinValue);
			}

			// A zero decimal position would make every step zero and the loop would never end, so
			// 1 is used instead.
			if(validDigits==0)
			{
				validDigits=1;
			}

			multifact = validDigits;

			do{

				// Each pass grows the array to ct+4 and fills three slots, so it always ends up
				// one slot longer than the values written; the last element stays 0.0 and is
				// copied into the lists below along with the steps.
				Array.Resize(ref possibleDivYSliderVals, ct+4);

				// The steps follow a 1-2-5 series scaled by the decimal resolution. With
				// validDigits 0.1 and a largest absolute user limit of 3, the series is 0.1, 0.2,
				// 0.5, 1, 2, 5, and it stops once the "2" step of a decade exceeds that limit.
				possibleDivYSliderVals[ct+1]=1.0*multifact*Math.Pow(10, iv);
				ct++;
				possibleDivYSliderVals[ct+1]=2.0*multifact*Math.Pow(10, iv);
				ct++;
				possibleDivYSliderVals[ct+1]=5.0*multifact*Math.Pow(10, iv);
				ct++;
				iv++;
				
			} while(possibleDivYSliderVals[ct-1]<=BiggerAbsValue);

			this.possibleDivYSliderValues = new List<double>(possibleDivYSliderVals);
			this.maximumDivYSliderIndex   =  this.possibleDivYSliderValues.Count;
			this.possibleDivYSliderInternValues = new List<double>(this.possibleDivYSliderValues.Count);
			for (int loop = 0; loop < this.possibleDivYSliderValues.Count; loop++)
			{
				this.possibleDivYSliderInternValues.Add(this.variable.TransformUserInIntern(this.possibleDivYSliderValues[loop],false));
			}
		}

		private void OnVariableUserLimitsChanged(object sender, EventArgs e)
		{
			this.VariableUserLimitsChanged();
		}

		//----------------------------- IChannel implementation -------------------------
		public double YScalePosition {
			get {
				return yPosition;
			}
			set {
				yPosition = value;
			}
		}

		public double OffsetYUserScaled {
			get {
				return (this.OffsetYUserValue / this.DivYUserValue);
			}
		}

		public ReadOnlyCollection<double> PossibleDivYSliderValues {
			get {
				if (this.possibleDivYSliderValues != null) {
					return this.possibleDivYSliderValues.AsReadOnly();
				}
				return null;
			}
		}

		public DeviceStatus Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}

        /// <summary>
        /// Actual curve range min value
        /// </summary>
        public Nullable<double> ActualRangeMin
        {
            get
            {
                return actualRangeMin;
            }
            set
            {
                actualRangeMin = value;
            }
        }
        /// <summary>
        /// Actual Curve range max value
        /// </summary>
        public Nullable<double> ActualRangeMax
        {
            get
            {
                return actualRangeMax;
            }
            set
            {
                actualRangeMax = value;
            }
        }

		public bool SetDivYSliderInternValue(int index) {
			this.divYInternValue = this.variable.TransformUserInIntern(this.possibleDivYSliderValues[index], false);
			return true;
		}

		public void SetDivYSliderUserValue(double sliderValue) {
			int arrayIndex = 0;
			// Auto scaling for y-axis division
			if (sliderValue == -1) 
			{
				double maxValue = Math.Abs(this.variable.UserMaxValue);
				double minValue = Math.Abs(this.variable.UserMinValue);
				double bigValue = 0.0d;
				
				if(maxValue > minValue)
					bigValue = maxValue;
				else
					bigValue = minValue;

				foreach (double divYSliderValue in this.possibleDivYSliderValues)
				{
					// The index is incremented before the test, so the step chosen is the one
					// after the step that matched. If nothing matches, the index ends equal to the
					// list count and the lookup below throws.
					arrayIndex++;
					if (bigValue <= divYSliderValue * 5)
						break;
				}
			}
			// Manual scaling for y-axis division 
			else
			{	
				int iDivYSliderValueIndex           = 0;
				double dCurScaleDivYSliderValueDif  = 0;
				double dLastScaleDivYSliderValueDif = Double.MaxValue;

				// First the value is tried as an exact intern step. If none matches, the closest
				// user step by relative difference is used.
				for(int count = 0;count < this.possibleDivYSliderInternValues.Count;count++)
				{
					if (this.possibleDivYSliderInternValues[arrayIndex] == sliderValue)
					{	
						this.SetDivYSliderInternValue(arrayIndex);
						return;
					}													
					arrayIndex++;
				}
				arrayIndex = 0;

				for(int count = 0;count < this.possibleDivYSliderValues.Count;count++)
				{
					// The difference is relative. For a value of 3 against steps 2 and 5 this
					// gives 0.5 and 0.4, so 5 is chosen. A zero step would divide by zero here.
					dCurScaleDivYSliderValueDif  = Math.Abs(1 - sliderValue / this.possibleDivYSliderValues[arrayIndex]);
					if (dCurScaleDivYSliderValueDif < dLastScaleDivYSliderValueDif)
					{
						dLastScaleDivYSliderValueDif = dCurScaleDivYSliderValueDif;
						iDivYSliderValueIndex        = arrayIndex;
					}
					arrayIndex++;
				}
				arrayIndex = iDivYSliderValueIndex;
			}
			this.SetDivYSliderInternValue(arrayIndex);
		}

		// ---------------------- IComparable implementation ----------------------
		/// <summary>
		/// Compares to.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// The comparison is only by channel number. A null or non-Channel argument makes the
			// cast yield null, which throws a NullReferenceException.
			return this.channelNumber.CompareTo((obj as Channel).channelNumber);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator == (Channel left, Channel right)
		{
			if (object.ReferenceEquals(left, null))
			{
				return object.ReferenceEquals(right, null);
			}

			// Equality means the same channel number, while the hash below is per reference. Two
			// equal channels can therefore land in different hash buckets.
			return left.Equals(right);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator != (Channel left, Channel right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Implements the operator &lt;.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator < (Channel left, Channel right)
		{
			return Compare(left, right) < 0;
		}

		/// <summary>
		/// Implements the operator &gt;.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>The result of the operator.</returns>
		public static bool operator > (Channel left, Channel right)
		{
			return Compare(left, right) > 0;
		}

		/// <summary>
		/// Compares the specified left.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns></returns>
		public static int Compare(Channel left, Channel right)
		{
			if (object.ReferenceEquals(left, right))
			{	
				return 0;
			}

			// A null left operand sorts before any channel. A null right operand goes on to
			// CompareTo.
			if (object.ReferenceEquals(left, null))
			{
				return -1;
			}

			return left.CompareTo(right);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns>
		/// true if the specified <see cref="System.Object"/> is equal to this instance; otherwise, false.
		/// </returns>
        public override bool Equals(object obj)
		{	
			Channel channel = obj as Channel;

			if (channel == null)
			{
				return false;
			}

			return this.CompareTo(channel) == 0;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
        public CurvePoints ModifiedCurvePointCollection
		{
			get
			{
				return modifiedCurvePointCollection;
			}
			set
			{
				modifiedCurvePointCollection = value;
			}
		}
	}

    /// <summary>
    /// Dataloggers channels contain channels used in the application.
    /// </summary>
	public class DataloggerChannels : IChannels, IClipboardData {
		
        // Data members for channels and colors used for channels in application.
        public event EventHandler<PropertyChangedEventArgs> ChannelsUpdated = null;
        IDataSet iDataSet;
        Dictionary<int, IChannel> channelCollection = new Dictionary<int,IChannel>(); 
        int maxChannels;
        Dictionary<int, Color> defaultColor = new Dictionary<int,Color>();

        /// <summary>
        /// Dataloggers the channels.
        /// </summary>
	public DataloggerChannels()
	{
		this.InitializeDefaultColors();
	}

        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerChannels"/> class.
        /// </summary>
        /// <param name="maxChannels">The max channels.</param>
	public DataloggerChannels(short maxChannels)
		: this()
	{
		this.maxChannels = maxChannels;
		this.InitializeDefaultColors();
	}

        public int Count
        {
            get
            {
                return channelCollection.Count;
            }
        }
        /// <summary>
        /// Gets or sets the data set.
        /// </summary>
        /// <value>The data set.</value>
        public IDataSet DataSet {
            get {return iDataSet; }
            set {iDataSet = value; }
        }
        /// <summary>
        /// Gets the default color.
        /// </summary>
        /// <value>The default color.</value>
        public Dictionary<int, Color> DefaultColor
        {
            get
            {
                return defaultColor; 
            }
        }

        /// <summary>
        /// Called when [channels updated event].
        /// </summary>
        /// <param name="channels">The channels.</param>
        /// <param name="action">The action.</param>
		private void OnChannelsUpdatedEvent(IChannel[] channels, ChannelOperation action)
		{
			if (channels != null && this.ChannelsUpdated != null)
				this.ChannelsUpdated(this, new PropertyChangedEventArgs(Property.CurChannelUpdated, new ChannelsUpdatedEventArgs(new ReadOnlyCollection<IChannel>(channels), action)));
		}

        /// <summary>
        /// Inserts the channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
		protected void InsertChannel(IChannel	channel)
		{
			if (channel == null)
				throw new DataloggerException(Strings.InvalidChannel);

			// A channel number that is already present is ignored silently. In that case no event
			// is raised and no cursor handler is attached.
			if (!channelCollection.ContainsKey(channel.ChannelNumber))
			{
				channelCollection.Add(channel.ChannelNumber, channel);
				OnChannelsUpdatedEvent(new IChannel[1] { channel }, ChannelOperation.Add);
                // Cursor changes from each stored channel are passed on through ChannelsUpdated.
                // This handler is never detached by Remove or RemoveAll.
                channel.CursorValuesChanged += new EventHandler<PropertyChangedEventArgs>(channel_CursorValuesChanged);
			}
		}

        /// <summary>
        /// Fire event on cursors change
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">%Property changed eventargs</param>
        private void channel_CursorValuesChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.ChannelsUpdated != null)
            {
                this.ChannelsUpdated(sender, new PropertyChangedEventArgs(Property.CurCursorValues));
            }
        }
        /// <summary>
        /// Initializes the default colors.
        /// </summary>
		protected void InitializeDefaultColors()
		{
			this.defaultColor = new Dictionary<int, Color>();
			this.defaultColor.Add(1, Color.FromArgb(0, 128, 255));	// Blue
			this.defaultColor.Add(2, Color.FromArgb(255,   0,   0));	// Red
			this.defaultColor.Add(3, Color.FromArgb(0, 128, 0));	// Dark Green
			this.defaultColor.Add(4, Color.FromArgb(255, 128, 0));   // Orange

			// Channels beyond the four fixed colours get generated colours. Each index i uses i
			// times a growing factor (-100, 700, 1500, ...) read as a Win32 colour value.
			if (this.defaultColor.Count < this.maxChannels)
			{
				int hue1 = -100;
				int offset = 800;
				for (int i = this.defaultColor.Count + 1; i <= this.maxChannels; ++i)
				{
					Color c = ColorTranslator.FromWin32(i * hue1);
					this.defaultColor.Add(i, c);
					hue1 = hue1 + offset;
				}
			}
		}

        /// <summary>
        /// Creates the channel.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="variable">The variable.</param>
        /// <returns></returns>
        public IChannel CreateChannel(short channelNumber, IVariable variable)
        {
            Color curveColor = Color.Red;
            // A channel number without a default colour falls back to red.
            if (this.defaultColor.ContainsKey(channelNumber))
            {
                curveColor = this.defaultColor[channelNumber];
            }
            Channel channel = new Channel(channelNumber, variable, curveColor);     
            this.InsertChannel(channel);
            return channel;
        }

        /// <summary>
        /// Creates a channel for the source channel's variable.
        /// </summary>
        public virtual IChannel CreateChannel(short channelNumber, IDataSet dataSet, IDataSet sourceDataSet, IChannel sourceChannel)
        {
            return this.CreateChannel(channelNumber, sourceChannel.Variable);
        }

        /// <summary>
        /// Removes the specified channel number.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns></returns>
        public bool Remove(int channelNumber)
        {
            if (this.channelCollection.ContainsKey(channelNumber))
            {
                IChannel removedChannel = this.channelCollection[channelNumber];
                channelCollection.Remove(channelNumber);
                this.OnChannelsUpdatedEvent(new IChannel[1] { removedChannel }, ChannelOperation.Remove);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all channels.
        /// </summary>
        /// <returns></returns>
        public bool RemoveAll()
        {
            IChannel[] iChannelCollection = null;
            if (this.channelCollection.Count > 0)
            {
                iChannelCollection = new IChannel[channelCollection.Count];
                // The channels are copied out before Clear, so the Reset event can still report
                // every channel that was removed.
                this.channelCollection.Values.CopyTo(iChannelCollection, 0);
                this.channelCollection.Clear();
                this.OnChannelsUpdatedEvent(iChannelCollection, ChannelOperation.Reset);
                return true;
            }
            return false;

        }

        /// <summary>
        /// Gets the channel.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns></returns>
        public IChannel GetChannel(int channelNumber)
        {
            if (channelCollection.ContainsKey(channelNumber))
            {
                return channelCollection[channelNumber];
            }

            return null;
        }

        /// <summary>
        /// Returns the Readonly collection of channels
        /// </summary>
        public ReadOnlyCollection<IChannel> ToList()
        {
            return new List<IChannel>(this.channelCollection.Values).AsReadOnly();
        }

        /// <summary>
        /// to the sorted list.
        /// </summary>
        /// <returns></returns>
        public ReadOnlyCollection<Channel> ToSortedList()
        {
            List<Channel> channels = new List<Channel>();

            foreach (Channel channel in this.channelCollection.Values)
            {
                channels.Add(channel);
            }
            channels.Sort();

            return channels.AsReadOnly();
        }

        /// <summary>
        /// Determines whether the dataset contains the specified channel number.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns>Gets true if channel exists.</returns>
        public bool Contains(int channelNumber)
        {
            if (this.channelCollection.ContainsKey(channelNumber))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the channel.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="throwException">if set to <c>true</c> [throw exception].</param>
        /// <returns></returns>
        public IChannel GetChannel(int channelNumber, bool throwException)
        {
            if (channelCollection.ContainsKey(channelNumber))
            {
                return channelCollection[channelNumber];
            }

            return null;
        }

        /// <summary>
        /// Updates the specified channel number.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="channel">The channel.</param>
        public void Update(int channelNumber, IChannel channel)
        {
            if (channelCollection.ContainsKey(channelNumber))
            {
                // This only replaces an existing entry. An unknown channel number is ignored, and
                // the key is not checked against channel.ChannelNumber.
                channelCollection[channelNumber] = channel;
            }
        }

	    /// <summary>
        /// Reset the actual channel curve ranges if the Curve is scrolled
        /// Will reset only if user did not check any user range buttons
        /// </summary>
		public void ResetActualRangeValues()
        {
	        // Reset Actual range values if curves are scrolled
            if (this.channelCollection.Count > 0)
            {
                foreach (IChannel channel in this.channelCollection.Values)
                {
                    channel.ActualRangeMax = null;
                    channel.ActualRangeMin = null;
                }
            }
        }
        /// <summary>Return the collection of selected dataset channels info in TAB delimited format.</summary>
		 public string GetClipboardData
        {
            get
            {
                try
                {
                    int length;
                    StringBuilder clipboardData = new StringBuilder("");
                    int[] sortCount;

                    // The export lays columns out in channel-number order. Each channel takes
                    // three tab-separated cells per row.
                    ReadOnlyCollection<Channel> channels = this.ToSortedList();
                    sortCount = new int[channels.Count];

                    // Copy the channel names in TAB format.
                    for (int counter = 0; counter < channels.Count; counter++)
                    {
                        clipboardData.Append(string.Format(Engineering.CultureSettings.RegionalSettings, "{0} {1} \t \t \t", Strings.Channel, channels[counter].ChannelNumber));
                        sortCount[counter] = channels[counter].CurvePointCollection.Count;
                    }
                    // After sorting, the last entry is the longest curve, and that sets the number
                    // of data rows. Shorter channels are padded with "-" cells.
                    Array.Sort(sortCount);

                    clipboardData.Append(Environment.NewLine);
                    clipboardData.Append(Environment.NewLine);

                    // Copy the select channels display name
                    for (int counter = 0; counter < channels.Count; counter++)
                    {
                        Channel channel = channels[counter];
                        clipboardData.Append(string.Format(Engineering.CultureSettings.RegionalSettings, "{0} \t \t \t", channel.Variable.DisplayName));
                    }
                    clipboardData.Append(Environment.NewLine);

                    // Copy the select channels device name
                    for (int counter = 0; counter < channels.Count; counter++)
                    {
                        Channel channel = channels[counter];
                        clipboardData.Append(string.Format(Engineering.CultureSettings.RegionalSettings, "{0} \t \t \t", channel.Variable.DeviceName));
                    }

                    clipboardData.Append(Environment.NewLine);
                    clipboardData.Append(Environment.NewLine);

                    // Copy the select channels %Curve Points info.
                    length = sortCount[channels.Count - 1];
                    for (int counter = 0; counter < length; counter++)
                    {
                        for (int count = 0; count < channels.Count; count++)
                        {
                            Channel channel = channels[count];
                            
                            if (counter >= channel.CurvePointCollection.Count)
                            {
                                clipboardData.Append("- \t - \t \t");
                            }
                            else
                            {
                                double actualReadOut;
                                string time=string.Empty;
                                bool timeTypeScale = false;

                                actualReadOut = Convert.ToDouble(channel.CurvePointCollection[counter].ValueX, Engineering.CultureSettings.RegionalSettings);
                                    MergeChannel mc = channel as MergeChannel;

                                   // Merged channels take their scale type from their source data
                                   // set. All other channels use this collection's DataSet.
                                   if(mc != null )
                                   {
                                       timeTypeScale = mc.MergeSourceDataSet.IsScaleTypeTime;
                                   }
                                   else
                                   {
                                       timeTypeScale = this.DataSet.IsScaleTypeTime;
                                   }
                                   if (timeTypeScale)
                                   {
                                       // On a time scale, X is an OLE Automation date. The "hh"
                                       // pattern gives a 12-hour clock with no AM/PM marker.
                                       time = DateTime.FromOADate(actualReadOut).ToString("hh:mm:ss.ffff", Engineering.CultureSettings.RegionalSettings);
                                   }
                                   else
                                   {
                                       // On other scales, X is treated as microseconds. For
                                       // example, 1500 becomes 15000 ticks, which is
                                       // 00:00:00.0015000.
                                       TimeSpan span = new TimeSpan(Convert.ToInt64(actualReadOut) * 10);
                                       time = span.ToString();
                                   }

                                // An invalid sample is written as "-" in place of its Y value.
                                clipboardData.Append(time + "\t" + Convert.ToString(channel.CurvePointCollection[counter].ValueOk ? (object)channel.CurvePointCollection[counter].ValueY : "-", Engineering.CultureSettings.RegionalSettings) + "\t\t");
                            }
                        }
                        clipboardData.Append(Environment.NewLine);
                    }
                    return clipboardData.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
    }
}
