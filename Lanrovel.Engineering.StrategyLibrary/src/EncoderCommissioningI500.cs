/*
 * Turns an encoder's catalog data items into drive parameter values for the I500 family,
 * recommends a speed filter time and picks which encoder descriptions are offered.
 * GetFeedbackParameterization reads text items from the encoder's LxdEncoder: interface, Hiperface
 * type, absolute revolutions, increments and supply voltage. It checks each one and hands it to
 * AddObjectValueStringToResultList, which normalises the string, parses it against the parameter
 * definition and records a result for that parameter. All parameter lookups go through the
 * ParameterManager property, which asks the container to inject services when the backing field is
 * null. FilterEncoderDescriptions keeps only the HIPERFACE and SinCos encoders that the
 * parameterization can map, using the same uppercase-and-trim comparison.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using Unity;

using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade.Device;
using Lanrovel.Strategies.Encoder;


namespace Lanrovel.Engineering.StrategyLibrary {
	/// <summary>
	/// Encoder commissioning for I500
	/// </summary>

	[StrategyComponentAttribute()]
	public class EncoderCommissioningI500 : IEncoderCommissioning {

		/// <summary>
		/// Compared against the interface item after ToUpperInvariant and Trim, so catalog text
		/// such as " sincos " matches; the literals must stay uppercase.
		/// </summary>
		private const string UppercasedEncoderInterfaceHiperface = "HIPERFACE";
		private const string UppercasedEncoderInterfaceSinCos    = "SINCOS";

		/// <summary>
		/// Keys looked up by exact text in the encoder's data items; a key that does not match the
		/// data yields null and, in GetFeedbackParameterization, a traced "Missing entry" error
		/// rather than an exception.
		/// </summary>
		private static readonly string ItemKeyEncoderInterface          = "Encoder Interface";
	  	private static readonly string ItemKeyIncrementsPerRevolution   = "Increments / revolution";
	  	private static readonly string ItemKeyHiperfaceTypeId           = "Hiperface Type ID";
	  	private static readonly string ItemKeyAbsoluteRevolutions       = "Absolute revolutions";
	  	private static readonly string ItemKeySupplyVoltage             = "Supply voltage";

		/// <summary>
		/// Backing field for ParameterManager, filled through the setter either by the container up
		/// front or on first use of the getter.
		/// </summary>
		private Services.Parameter.IIndexParameterManager parameterManager;
		/// <summary>
		/// Manager for parameter such as services and properties
		/// </summary>
		[Dependency()]
		public IIndexParameterManager ParameterManager
		{
    		get
    		{
    			// When nothing has been injected yet, the container is asked to inject into this
    			// instance; the getter then returns whatever the field holds afterwards.
    			if (parameterManager == null)
    			{   
    				// request IoC container to inject dependencies
    				SystemManager.InjectServices(this);
    			}
    			return parameterManager;
    		}
			set
			{
				parameterManager = value;
			}
		}

		#region -  IEncoderCommissioning Implementation


		/// <summary>
		/// Generates feedback configuration data that is adequate to the specified device, motor and encoder.
		/// </summary>
		/// <param name="device">Device.</param>
		/// <param name="motorDescription">Motor description.</param>
		/// <returns>Feedback configuration data describing the specified encoder.</returns>
		public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription) {
			// there is no modulation translation for all i500 motors, i.e. return null
			return (null);
		}

		/// <summary>
		/// Builds a collection of parameter to object value pairs required for the specified encoder.
		/// </summary>
		/// <param name="device">Device.</param>
		/// <param name="parameterOffset">Offset to be applied to the parameter ID indices.</param>
		/// <param name="motorDescription">Description of the motor to be used. May be null.</param>
		/// <param name="encoderDescription">Encoder.</param>
		/// <param name="feedbackConfigurationData">Feedback configuration infos.</param>
		/// <returns>Configuration result. Data property contains a dictionary with parameter IDs and object values that define the encoder configuration.</returns>
		public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData) {
			// Collects one entry per written parameter and is returned on the early exit as well,
			// so callers get a dictionary that may be empty.
			Dictionary<ParameterId, IResult<object, IParameterValue>> result = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
			// Without a catalog encoder and its id nothing can be read, so the empty dictionary is
			// returned together with an error message.
			if ((null == encoderDescription.LxdEncoder) || (string.IsNullOrEmpty(encoderDescription.LxdEncoder.EncoderId))) {
				return (new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(result, ("Incomplete or invalid encoder description data.")));
			}
			ITracing tracing = SystemManager.GetTracing(this);
			IIndexParameterManager parameterManager = ParameterManager;

			string encoderInterface = null;

			// From here on, missing or bad items are only traced and processing moves on to the
			// next item, so a partially filled dictionary is a normal outcome.
			DorsaVo.LXDDataItem encoderInterFaceDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);

	        if (null == encoderInterFaceDataItem) {
				tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
			}
			else {
				if (!string.IsNullOrEmpty(encoderInterFaceDataItem.Value)) {
					// Normalised the same way as in FilterEncoderDescriptions; the normalised
					// value also decides below whether the Hiperface-only items are read.
					encoderInterface = encoderInterFaceDataItem.Value.ToUpperInvariant().Trim();
					if (encoderInterface.Equals(UppercasedEncoderInterfaceSinCos)) {
						// SinCos maps to value 1 at index 11328 subindex 0, Hiperface to 2; any
						// other interface text writes nothing here, but the later items are still
						// processed.
						AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 11328, 0, "1", result);
				    }
					else if (encoderInterface.Equals(UppercasedEncoderInterfaceHiperface)) {
						AddObjectValueStringToResultList (device, parameterOffset, parameterManager, 11328, 0, "2", result);
					}
				}
				else {
					tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
				}
			}

			// Type id and absolute revolutions are read only for Hiperface encoders; for SinCos
			// they are ignored even if present.
			if (!string.IsNullOrEmpty(encoderInterface) && encoderInterface.Equals(UppercasedEncoderInterfaceHiperface)) {

				DorsaVo.LXDDataItem encoderHiperfaceTypeDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyHiperfaceTypeId);
		        if (null == encoderHiperfaceTypeDataItem) {
					tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyHiperfaceTypeId, encoderDescription.EncoderId);
				}
				else {
					// An empty value or a dash means no type id. Otherwise the raw text is passed
					// on; hex written as "1Fh" is turned into "0x1F" by the helper for numeric
					// parameters.
					if (!string.IsNullOrEmpty(encoderHiperfaceTypeDataItem.Value) && !(encoderHiperfaceTypeDataItem.Value.Trim().Equals("-"))) {
						AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 11329, 2, encoderHiperfaceTypeDataItem.Value, result);
					}
				}

				DorsaVo.LXDDataItem encoderAbsoluteRevolutionsDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyAbsoluteRevolutions);
		        if (null == encoderAbsoluteRevolutionsDataItem) {
					tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
				}
				else {
					if (!string.IsNullOrEmpty(encoderAbsoluteRevolutionsDataItem.Value)) {
						UInt16 tempUint16 = 0;
						// UInt16 parsing rejects negatives and values above 65535, which are
						// traced as conversion errors; a parsed 0 is skipped, so only a positive
						// revolution count is written to 11329 subindex 3.
						if (!UInt16.TryParse(encoderAbsoluteRevolutionsDataItem.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out tempUint16)) {
							tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
						}
						else {
							if (0 < tempUint16) {
								AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 11329, 3, tempUint16.ToString(CultureInfo.InvariantCulture), result);
							}
						}
					}
					else {
						tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
					}
				}
			}

			// Increments per revolution is read for every interface. It is written to 11330
			// subindex 1 only when it parses as a positive UInt32, and it is re-emitted in
			// invariant form.
			DorsaVo.LXDDataItem encoderIncrementsPerMotorRevolutionDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);
	        if (null == encoderIncrementsPerMotorRevolutionDataItem) {
				tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
			}
			else {
				if (!string.IsNullOrEmpty(encoderIncrementsPerMotorRevolutionDataItem.Value)) {
					UInt32 tempUint32 = 0;
					if (!UInt32.TryParse(encoderIncrementsPerMotorRevolutionDataItem.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out tempUint32)) {
						tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
					}
					else {
						if (0 < tempUint32) {
							AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 11330, 1, tempUint32.ToString(CultureInfo.InvariantCulture), result);
						}
					}
				}
				else {
					tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
				}
			}

			DorsaVo.LXDDataItem encoderVoltageSupplyDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeySupplyVoltage);
	        if (null == encoderVoltageSupplyDataItem) {
				tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
			}
			else {
				if (!string.IsNullOrEmpty(encoderVoltageSupplyDataItem.Value)) {
					double tempDouble = 0;
					// Parsed with Float style and re-emitted invariantly, so "5.0" becomes "5".
					// Unlike the counts above, zero or negative voltages are not filtered here and
					// are left to the parameter's own validation.
					if (!double.TryParse(encoderVoltageSupplyDataItem.Value, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out tempDouble)) {
						tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
					}
					else {
						AddObjectValueStringToResultList(device, parameterOffset, parameterManager, 11330, 2, tempDouble.ToString(CultureInfo.InvariantCulture), result);
					}
				}
				else {
					tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeySupplyVoltage, encoderDescription.EncoderId);
				}
			}
			// Null message: problems with single items live only in the trace and in each
			// dictionary entry's own message.
			return (new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(result, null));
		}


		/// <summary>
		/// Gets the speed sensor filter time for the specified device and ecoder
		/// </summary>
		/// <param name="device">Device.</param>
		/// <param name="parameterOffset">Offset to be applied to the parameter ID indices.</param>
		/// <param name="encoderDescription">Encoder.</param>
		/// <returns>The value represents the speed filter time in milliseconds</returns>
		public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription) {
			// Only the upper bound is checked; the offset is added to the 0x2904 base of the
			// filter time parameter.
			if (parameterOffset > 0xffff)
			{
				throw new ArgumentOutOfRangeException("parameterOffset");
			}

			// With an encoder description the time is derived from its resolution; without one a
			// fixed 1.0 ms is returned after the parameter's default has been checked.
			if (encoderDescription != null)
			{
    			if (encoderDescription.LxdEncoder == null)
    			{
					return new Result<double, IParameterValue>(-1.0, null,
    						"Invalid encoder description");
    			}

				var incrementsPerMotorRevolutionItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);
    			// Each failure below returns -1.0 with no parameter value and a message, so
    			// callers must check the message rather than the number.
    			if (incrementsPerMotorRevolutionItem == null || string.IsNullOrEmpty(incrementsPerMotorRevolutionItem.Value))
    			{
					return new Result<double, IParameterValue>(-1.0, null,
    						"Missing data item in encoder description");
    			}

				uint incrementsPerMotorRevolutionValue;
				if (!uint.TryParse(incrementsPerMotorRevolutionItem.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out incrementsPerMotorRevolutionValue))
				{
					return new Result<double, IParameterValue>(-1.0, null,
    						"Parsing data item from encoder description failed");
				}

				// get parameter definitions
				var filterTimeParameter = ParameterManager.GetIndexParameter(device, 0x2904 + parameterOffset, 0);

				// The parameter is fetched before the calculation because its definition is needed
				// to build and validate the returned value.
				if (filterTimeParameter == null)
				{
					return new Result<double, IParameterValue>(-1.0, null,
						"Parameter not found");
				}

				// Base-2 logarithm computed from base-10 logs, then offset by 10. Example: 1024
				// increments give log2 10 and index 20, which is above 15, so 0.6 ms; 16
				// increments give index 14, so 1.4 ms. 1.0 ms is chosen only when the index equals
				// 15.0 exactly. Zero increments give negative infinity, which falls into the 1.4
				// ms branch.
				var log2 = Math.Log10((double)incrementsPerMotorRevolutionValue) / Math.Log10(2.0);
				var index = log2 + 10.0;
				double recommendedFilterTime;

				if (index < 15.0)
				{
					recommendedFilterTime = 1.4;
				}
				else if (index > 15.0)
				{
					recommendedFilterTime = 0.6;
				}
				else
				{
					recommendedFilterTime = 1.0;
				}

				var recommendedFilterTimeValue = ParameterManager.CreateParameterValue(filterTimeParameter, recommendedFilterTime, null);
				// On validation failure the computed time is still returned, but with no parameter
				// value and with the validation message.
				if (!recommendedFilterTimeValue.IsValid)
				{
					return new Result<double, IParameterValue>(recommendedFilterTime, null,
						recommendedFilterTimeValue.ValidationMessage);
				}

    			return new Result<double, IParameterValue>(recommendedFilterTime, recommendedFilterTimeValue, null);
			}

			// use the default value

			var defaultFilterTimeParameter = ParameterManager.GetIndexParameter(device, 0x2904 + parameterOffset, 0);

			if (defaultFilterTimeParameter == null)
			{
				return new Result<double, IParameterValue>(-1.0, null,
					"Parameter not found");
			}

			// The default is only checked for presence and validity; the result below uses the
			// fixed 1.0 ms, not the default's value.
			if (defaultFilterTimeParameter.DefaultValue == null)
			{
				return new Result<double, IParameterValue>(-1.0, null,
					"Missing default value");
			}

			if (!defaultFilterTimeParameter.DefaultValue.IsValid)
			{
				return new Result<double, IParameterValue>(-1.0, null,
					"Invalid default value");
			}

			var defaultFilterTimeValue = parameterManager.CreateParameterValue(defaultFilterTimeParameter, 1.0, null);
			return new Result<double, IParameterValue>(1.0, defaultFilterTimeValue, null);
	}


		/// <summary>
		/// Filters the given encoder decriptions for the specified device. To be called before UI is used to select the encoder description.
		/// </summary>
		/// <param name="device">Device</param>
		/// <param name="encoderDescriptions">Encoder descriptions. Contents of filter may be changed due to parameter values stored in the specified device.</param>
		/// <returns>Filtered collection of encoder descriptions.</returns>
		public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions) {
			// The input order is preserved; descriptions without catalog data or without an
			// interface item are dropped.
			List<IEncoderDescription> result = new List<IEncoderDescription>();

			foreach (IEncoderDescription ed in encoderDescriptions)
			{
				if (ed.LxdEncoder != null)
				{
					DorsaVo.LXDDataItem lxdEncoderInterFaceItem = ed.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);
					// The value must be non-null; empty or whitespace text fails both comparisons
					// and is dropped.
					if (lxdEncoderInterFaceItem != null && lxdEncoderInterFaceItem.Value != null)
					{
						// Trimmed as in GetFeedbackParameterization.
						if (lxdEncoderInterFaceItem.Value.ToUpperInvariant().Trim().Equals(UppercasedEncoderInterfaceHiperface)
						    ||  lxdEncoderInterFaceItem.Value.ToUpperInvariant().Trim().Equals(UppercasedEncoderInterfaceSinCos))
						{
							result.Add(ed);
						}
					}
				}
			}

			return (new ReadOnlyCollection<IEncoderDescription>(result));
		}
		#endregion

		#region -  Static Member Functions

		private static void AddObjectValueStringToResultList(IDevice device, int parameterOffset, IParameterManager parameterManager, int index, int subIndex, string valueString, IDictionary<ParameterId, IResult<object, IParameterValue>> result) {

			// The offset is added to the index only, and the subindex is used as given; for
			// example, offset 0 with 11330 and 1 gives 11330 subindex 1.
			IndexId parameterId = new IndexId(parameterOffset + index, subIndex);

			// Replaces any earlier entry for the same id, so the last write wins and the Add calls
			// below cannot throw on a duplicate key.
			if (result.ContainsKey(parameterId))
			{
    			result.Remove(parameterId);
			}

    		var parameter = parameterManager.GetParameter(device, parameterId);

    		// A missing parameter still yields an entry, holding the unparsed string and an error
    		// message, so callers can see the attempted write.
    		if (parameter == null) {
    			result.Add(parameterId, new Result<string, IParameterValue>(
    				valueString, 
    				null,
    				"Parameter not found"));
    			return;
    		}

			if (parameter.ValueDataType != typeof(string)) {
				// for all non-string type parameters, modify valueString to remove "h" and replace postfix "h" with prefix "0x", if required
				Regex rex1 = new Regex("^0(x|X)([0-9A-Fa-f])+h$");
				Regex rex2 = new Regex("^([0-9A-Fa-f])+h$");
				if (rex1.IsMatch(valueString)) {
					// remove "h"
					valueString = valueString.Substring(0, valueString.Length-1);
				}
				else if (rex2.IsMatch(valueString)) {
					// replace postfix "h" with prefix "0x"
					valueString = "0x" + valueString.Substring(0, valueString.Length-1);
				}
			}

			// check for decimal separatores and strip decimal places, if numeric format is available
			int check = valueString.IndexOf(".", StringComparison.Ordinal);
			// A dot is searched first, and a comma only when there is no dot.
			if (0 > check) {
				check = valueString.IndexOf(",", StringComparison.Ordinal);
			}
			// Position 0 is excluded, so ".5" is left untouched. For integer parameter types the
			// fraction is truncated, so "4.7" becomes "4"; floating and string types keep the
			// text.
			if (0 < check) {
				if (parameter.ValueDataType == typeof(byte) || parameter.ValueDataType == typeof(ushort) || parameter.ValueDataType == typeof(uint) || parameter.ValueDataType == typeof(ulong) ||
				    parameter.ValueDataType == typeof(sbyte) || parameter.ValueDataType == typeof(short) || parameter.ValueDataType == typeof(int) || parameter.ValueDataType == typeof(long)) {
					valueString = valueString.Substring(0, check);
				}
			}

			// Parsing uses the same catalog number format as the TryParse calls in
			// GetFeedbackParameterization.
			var parseResult = parameterManager.Parse(parameter, valueString, DorsaVo.LXD.NUMERICFORMATPROVIDER);
	        // A parse failure records the string with no value and the parser's message, falling
	        // back to a generic text when that message is empty.
	        if (parseResult.Value == null || !parseResult.Successful) {

				string errorMessage = "Parsing value failed";
				if (!string.IsNullOrEmpty(parseResult.Message))
				{
					errorMessage = parseResult.Message;
				}

    			result.Add(parameterId, new Result<string, IParameterValue>(
    				valueString, 
    				null,
    				errorMessage));
    			return;
    		}

    		// A value that parsed but fails validation, or carries any validation message, is
    		// recorded together with the value so callers can still inspect it.
    		if (!parseResult.Value.IsValid || parseResult.Value.ValidationMessage != null)
			{

				string errorMessage = "Invalid value";
				if (!string.IsNullOrEmpty(parseResult.Value.ValidationMessage))
				{
					errorMessage = parseResult.Value.ValidationMessage;
				}

    			result.Add(parameterId, new Result<string, IParameterValue>(
    				valueString, 
    				parseResult.Value,
    				errorMessage));
    			return;
    		}

    		// Success: the entry carries the normalised string and the parsed value with no
    		// message.
    		result.Add(parameterId, new Result<string, IParameterValue>(
    			valueString, 
    			parseResult.Value, 
    			null));
		}

		#endregion
		
	}
}
