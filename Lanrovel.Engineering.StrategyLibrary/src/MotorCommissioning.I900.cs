using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Unity;
using System.Xml;


namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Motor commissioning strategy for one drive type. Helpers such as
    /// GetParameterValueWithIndexId, AddValueStringToResultList, AddDeviceValueToResultList and
    /// GetIndexIdListWithOffset are not declared in this class, so they come from the
    /// MotorCommissioning base.
    /// </summary>
    [StrategyComponentAttribute]
    public class MotorCommissioningI900 : MotorCommissioning, IMotorCommissioning
    {
        #region Constants
        /// <summary>
        /// Scaling for catalogue phase resistances and inductances when the connection is not
        /// STERN. Worked example: a catalogue Rs of 0.9 is passed with this factor and ends up as
        /// 0.3.
        /// </summary>
        private const double Div3 = 0.3333333333333333; // 1/3
        /// <summary>
        /// Scaling for the magnetising current when the connection is not STERN. The literal has
        /// eleven decimals, so it matches Math.Sqrt(3) only up to that precision.
        /// </summary>
        private const double Wurzel3 = 1.73205080757; // sqrt(3)
        #endregion

        #region Service Members
        /// <summary>
        /// Backing field for ParameterManager. It is filled either by the container through the
        /// setter or by SystemManager.InjectServices from the getter, and it stays null if neither
        /// of them supplies a service.
        /// </summary>
        private IIndexParameterManager parameterManager;

        /// <summary>
        /// Get the SystemManager's Service parameterManager.
        /// </summary>
        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            // Instance methods reach the parameter service only through this getter, never through
            // the field, so the lazy injection below covers every use.
            get
            {
                // Services are injected lazily when the property is first used before the
                // container has set it.
                if (parameterManager == null)
                {
                    // InjectServices receives this instance and is expected to assign the
                    // property. If it does not, the check above stays true and injection is
                    // retried on the next access.
                    SystemManager.InjectServices(this);
                }
                // May still be null here. The value is passed unchanged to helpers such as
                // GetParameterFromIndexIdList and AddValueStringToResultList.
                return parameterManager;
            }
            set
            {
                // Assigning null makes the next get attempt injection again.
                parameterManager = value;
            }
        }
        #endregion

        #region Common motor parameterization / Read motor catalog
        /// <summary>
        /// Reports support for every device and every motor description. Neither argument is
        /// examined, so null arguments also give true.
        /// </summary>
        public IResult<bool> DeviceSupportsDesignatedControlMode(IDevice device, IMotorDescription motorDescription)
        {
            // The second argument is the error object. Passing null marks the result as
            // successful, the same as the one-argument constructor used elsewhere in this class.
            return new Result<bool>(true, null);
        }

        /// <summary>
        /// Base-index template of the two inputs used by the common parameterization, 11743/2 and
        /// 24693/0. GetInputParametersCommonMotorParameterization shifts both by the axis offset.
        /// SetInputValuesCommonMotorParameterization looks up the same two indices, so the two
        /// places must change together.
        /// </summary>
        private static List<IndexId> InputIndexIdListCommonMotorParameterization = new List<IndexId>
        {
            new IndexId(11743, 2),
            new IndexId(24693, 0)
        };

        /// <summary>
        /// Set motor control ParameterValueList from ParameterManager.
        /// </summary>
        /// <returns>Result object containing the read/write ParameterValueList and an error message if applicable.</returns>
        static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesCommonMotorParameterization(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            // Counts inputs that were not found. Missing values do not stop the scan, so the
            // method can still return what it did find together with the error text.
            int nErrorCounter = 0;
            // Keys keep the offset applied. GetCommonMotorParameterization later indexes this
            // dictionary with the same offset-shifted ids, so storing base ids here would make
            // those lookups throw.
            Dictionary<IndexId, IParameterValue> pList =
                new Dictionary<IndexId, IParameterValue>();

            // Any exception from the lookups, for example a malformed entry in the input list,
            // becomes an error result instead of propagating.
            try
            {
                // The offset is added to the index only, never to the subindex. Worked example:
                // offset 1000 looks up 12743/2.
                IndexId indexId = new IndexId(11743 + parameterOffset, 2); // Mainspannung
                // A null result means no matching entry. It is counted as missing rather than
                // treated as an exception.
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    // Add throws on duplicate keys, but the two keys in this method always differ
                    // in both index and subindex, whatever the offset.
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;

                // Same lookup for the set motor current, which is later compared with the
                // catalogue rated current to choose the write order.
                indexId = new IndexId(24693 + parameterOffset, 0); // Parameter.ImotEffSet
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;
            }
            catch (Exception ex)
            {
                // Even on an exception the partially filled dictionary is returned, with the
                // exception message appended to the fixed prefix.
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Error while getting input data for common motor parameterization: " + ex.Message);
            }

            // A single missing input is enough to fail. The caller stops on HasError, so the
            // partial dictionary returned with the error is not used there.
            if (nErrorCounter != 0)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Incomplete input data for common motor parameterization");
            }

            // Success means exactly two entries, one for each expected input.
            return new Result<Dictionary<IndexId, IParameterValue>>(pList);
        }

        /// <summary>
        /// Get the motor control parameters required for CommonMotorParameterization.
        /// </summary>
        /// <returns>Dictionary of the ParameterIds required for CommonMotorParameterization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersCommonMotorParameterization(
            IDevice device, int parameterOffset)
        {
            // Filled by GetParameterFromIndexIdList with the parameter definitions it can resolve
            // on the device, keyed by ParameterId.
            Dictionary<ParameterId, IParameter> parameterList = new Dictionary<ParameterId, IParameter>();

            // Shifts the static template by the axis offset, matching the 11743 + parameterOffset
            // lookups done in SetInputValuesCommonMotorParameterization.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(InputIndexIdListCommonMotorParameterization, parameterOffset);
            // The returned number is treated as the error count. The dictionary keeps whatever
            // entries were added, even when that count is above zero.
            int errorCounter = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);

            if (errorCounter != 0)
            {
                // The error text carries only the count, for example "1 errors", and the partial
                // dictionary is returned with it.
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            // Reached only when the helper reports no errors.
            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }

        /// <summary>
        /// Read the values for the common motor parameterization from the motor description.
        /// </summary>
        /// <param name="device">Device to which motor parameters are to be transferred.</param>
        /// <param name="parameterOffset"> This parameter offset will be added to the standard indices from the
        ///     motor description. This is useful for axis strategy modules using parameter offsets.</param>
        /// <param name="motorDescription">Motor description to read motor parameters from.</param>
        /// <param name="inputParameterValueList">Input parameter values.</param>
        /// <returns>Dictionary of the output parameter values</returns>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetCommonMotorParameterization(
             IDevice device,
             int parameterOffset,
             IMotorDescription motorDescription,
             IList<IParameterValue> inputParameterValueList)
        {
            // Negative offsets are not rejected; only offsets above 65535 throw.
            if (parameterOffset > 65535)
            {
                throw new ArgumentOutOfRangeException("parameterOffset");
            }

            // Despite its name, this dictionary collects every target value produced below. On
            // success it is also the returned result.
            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptions =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // The device is checked before the description because every later write needs the
            // device for its parameter definitions.
            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Device not specified.");
            }

            // motorDescription itself is not null-checked, so a null description throws here.
            if (motorDescription.LxdMotor == null ||
                motorDescription.LxdMotor.MotorIdentity == null ||
                motorDescription.LxdMotor.MotorDataSet == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Incomplete or invalid motor description data.");
            }

            // Checked before the partitions are read, because the supply and current inputs are
            // needed for the current limit block below.
            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Input parameter value list is not specified");
            }

            // Set input variables
            IResult<Dictionary<IndexId, IParameterValue>> inputCheckResult =
                SetInputValuesCommonMotorParameterization(inputParameterValueList, parameterOffset);
            // Stops before anything is added, so a missing supply input or set current gives an
            // empty dictionary, even if the catalogue could fill other parameters.
            if (inputCheckResult.HasError)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    inputCheckResult.ErrorObject);
            }

            // This partition and the additional motor data partition below are mandatory. All the
            // other partitions read later are optional and are simply skipped when absent.
            DorsaVo.LXDMDSPartition partitionAllgemeineDaten =
                    (motorDescription.LxdMotor.MotorDataSet).GetPartition("Allgemeine Daten");
            if (partitionAllgemeineDaten == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Missing partition \"Allgemeine Daten\" in motor description.");
            }

            // Holds the motor type, insulation class, rated torque, KELL and rotor temperature
            // coefficient items used below.
            DorsaVo.LXDMDSPartition partitionZusätzlicheMotordaten =
                (motorDescription.LxdMotor.MotorDataSet).GetPartition("Zusätzliche Motordaten");
            if (partitionZusätzlicheMotordaten == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Missing partition \"Zusätzliche Motordaten\" in motor description.");
            }

            // Reused for every catalogue lookup. Each GetItem call overwrites it, so each block
            // checks it directly after its own lookup.
            DorsaVo.LXDMotorDataItem item;
            // Stays null when the description has no "Schaltung" item. That also disables the
            // whole equivalent-circuit block further down.
            string powerConnection;
            DorsaVo.LXDMDSPartition partitionEinSträngigesErsatzschaltbild;
            DorsaVo.LXDMDSPartition partitionThermischerMotorschutz;
            DorsaVo.LXDMDSPartition partitionTemperatursensor;
            DorsaVo.LXDMDSPartition partitionS1Kennlinie;
            DorsaVo.LXDMDSPartition partitionLssSättigungskennlinie;
            DorsaVo.LXDMDSPartition partitionStromabhängigkeitKtFaktor;
            DorsaVo.LXDMDSPartition partitionLhSättigungskennlinie;


            // A 10-character name subindex is probed first; if the device does not define it, the
            // name goes to the 50-character parameter 25608 instead.
            if (!string.IsNullOrEmpty(motorDescription.MotorName))
            {
                // testing a 10 char string to decide which index id to use
                IIndexParameter indexParameter10
                    = ParameterManager.GetIndexParameter(device, 11265 + parameterOffset, 10); // Parameter.MotName
                // The 10-character subindex is only probed here. The write itself passes the base
                // index 11265 and the offset separately to AddValueStringToResultList, as every
                // write in this class does.
                if (indexParameter10 != null)
                {
                    // The fifth-from-last argument is the scaling applied to the value. 1.0 writes
                    // the catalogue string unchanged.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 10, motorDescription.MotorName, 1.0, missingParameterDescriptions); // Parameter.MotName
                }
                else
                {
                    // Fallback for devices without the short name subindex. The same name string
                    // is written, unchanged, to the longer parameter.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 25608, 0, motorDescription.MotorName, 1.0, missingParameterDescriptions); // Parameter.MotName 50 chars
                }
            }

            // The same item is read again near the end of the method to decide the 10561/0 write.
            // The two blocks are independent, so removing one does not affect the other.
            item = partitionZusätzlicheMotordaten.GetItem("Motor Type");
            if (item != null)
            {
                string sMotorType;
                // Unknown motor type strings fall back to 1, the same value as Servo-SM.
                switch (item.Value)
                {
                    // Matching is exact and case-sensitive, so a value such as "servo-sm" takes
                    // the default branch.
                    case "Servo-SM":
                        sMotorType = "1";
                        break;
                    case "Servo-ASM":
                        sMotorType = "2";
                        break;
                    // The codes are not consecutive: ASM selects 6, while the two servo types
                    // select 1 and 2.
                    case "ASM":
                        sMotorType = "6";
                        break;
                    // The default writes the same code as Servo-SM, so an unrecognised motor type
                    // is still written and is never skipped.
                    default:
                        sMotorType = "1";
                        break;
                }
                // The selected code is written as a decimal string through the same string path as
                // the catalogue values.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11264, 0, sMotorType, 1.0, missingParameterDescriptions); // Select.MotCtrl
            }
            // Catalogue values are passed on as the raw item strings. Parsing and scaling are left
            // to AddValueStringToResultList.
            item = partitionAllgemeineDaten.GetItem("PN");
            if (item != null)
            {
                // Rated power goes to subindex 6 of the same motor data parameter that holds the
                // name in subindex 10.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 6, item.Value, 1.0, missingParameterDescriptions); // Motor.Pn
            }
            item = partitionAllgemeineDaten.GetItem("nN");
            if (item != null)
            {
                // The rated speed feeds two targets. Worked example: a catalogue nN of 3000 writes
                // 3000 to Motor.nN and, through the 1.5 scaling below, 4500 to nEffMax.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 4, item.Value, 1.0, missingParameterDescriptions); // Motor.nN
                // nEffMax is written as 1.5 times the rated speed, through the scaling argument.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 24704, 0, item.Value, 1.5, missingParameterDescriptions); // Parameter.nEffMax
            }
            // Rated current drives four writes: the set current, the maximum current factor, and a
            // half-scaled copy to 11012/0.
            item = partitionAllgemeineDaten.GetItem("IN");
            if (item != null)
            {
                // Upper bound for the maximum current factor. It is also the value kept when the
                // supply input or the catalogue current is not positive.
                const double defaultMaximalMotorCurrentFactor = 1.5;
                // Parsed with the invariant culture, so a catalogue value with a decimal comma
                // either throws or parses to a different number.
                double valueI900IN = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                // The key must include the offset, because that is how
                // SetInputValuesCommonMotorParameterization stored it. A base id would throw
                // KeyNotFoundException here.
                IndexId indexIdI900Currents = new IndexId(11743 + parameterOffset, 2); // Parameter.Vss
                // The lookup by key throws if the offset index is missing, but
                // SetInputValuesCommonMotorParameterization has already ensured both keys are
                // present.
                double mainSupplyVoltage = Convert.ToDouble(
                        inputCheckResult.ResultObject[indexIdI900Currents].Value,
                        CultureInfo.InvariantCulture);
                // This is the set current currently on the device, taken from the inputs. It is
                // different from the catalogue IN parsed above.
                indexIdI900Currents = new IndexId(24693 + parameterOffset, 0); // Parameter.ImotEffSet
                double ratedMotorCurrent = Convert.ToDouble(
                        inputCheckResult.ResultObject[indexIdI900Currents].Value,
                        CultureInfo.InvariantCulture);
                // Returns either 100 or 1. The same number sets the truncation resolution below
                // and the scaling used when 24691 is written.
                double factor = Get6073Factor(device, parameterOffset, ParameterManager);
                // Starts at 1.5 and is only lowered by the ratio limit and by ReduceValueFor6073.
                double maximalMotorCurrentFactorToSet = defaultMaximalMotorCurrentFactor;
                // The factor is limited to mainSupplyVoltage / IN and never exceeds 1.5. Example:
                // 30 / 25 = 1.2. If either value is not positive the default of 1.5 is kept.
                if (mainSupplyVoltage > 0.0 && valueI900IN > 0.0)
                {
                    // Math.Min keeps 1.5 whenever the ratio is larger. Worked example: 60 / 25 =
                    // 2.4 still gives 1.5.
                    maximalMotorCurrentFactorToSet =
                        Math.Min(defaultMaximalMotorCurrentFactor, mainSupplyVoltage / valueI900IN);
                    // Truncates to the factor's resolution: with factor 100, 1.4567 becomes
                    // 145.67, truncated 145, giving 1.45.
                    maximalMotorCurrentFactorToSet = Math.Truncate(maximalMotorCurrentFactorToSet * factor) / factor;
                }
                // Applied even when the default 1.5 was kept, so the written factor is always the
                // adjusted value, unless the conversion inside throws and returns it unchanged.
                maximalMotorCurrentFactorToSet = ReduceValueFor6073(device, ParameterManager,
                    maximalMotorCurrentFactorToSet, factor);

                // The write order depends on whether the new rated current is lower than the one
                // currently set; the factor and the current are presumably limited against each
                // other on the device, so writing in the other order could be rejected.
                if (valueI900IN < ratedMotorCurrent)
                {
                    // Worked example: with 10 currently set on the device and a catalogue IN of 8,
                    // the set current is written first and the factor second.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 24693, 0, valueI900IN.ToString(CultureInfo.InvariantCulture), 1.0,
                        missingParameterDescriptions); // Parameter.ImotEffSet
                    // The factor from Get6073Factor is passed as scaling. Worked example: with
                    // factor 100, a value of 1.45 reaches the device as 145.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 24691, 0, maximalMotorCurrentFactorToSet.ToString(CultureInfo.InvariantCulture), factor,
                        missingParameterDescriptions); // Parameter.ImotMaxSetFactor
                }
                else
                {
                    // Equal currents also take this branch, so the factor is written before the
                    // set current.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 24691, 0, maximalMotorCurrentFactorToSet.ToString(CultureInfo.InvariantCulture), factor,
                        missingParameterDescriptions); // Parameter.ImotMaxSetFactor
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 24693, 0, valueI900IN.ToString(CultureInfo.InvariantCulture), 1.0,
                        missingParameterDescriptions); // Parameter.ImotEffSet
                }
                // IdcEffSpecStd is written as half of the rated current.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11012, 0, valueI900IN.ToString(CultureInfo.InvariantCulture), 0.5,
                    missingParameterDescriptions); // Parameter.IdcEffSpecStd
            }
            // Rated frequency, written unscaled to two targets.
            item = partitionAllgemeineDaten.GetItem("fN");
            if (item != null)
            {
                // The V/f reference frequency follows the catalogue rated frequency.
                // InitializeVfcSettings writes the same two subindices of 11009 from device values
                // instead.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 5, item.Value, 1.0, missingParameterDescriptions); // Motor.fN
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11009, 2, item.Value, 1.0, missingParameterDescriptions); // VfReference.fNenn
            }
            item = partitionAllgemeineDaten.GetItem("UN");
            if (item != null)
            {
                // Rated voltage likewise goes to both the motor data and the V/f reference
                // voltage.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 7, item.Value, 1.0, missingParameterDescriptions); // Motor.UN
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11009, 1, item.Value, 1.0, missingParameterDescriptions); // VfReference.UsNenn
            }
            item = partitionAllgemeineDaten.GetItem("cos phi");
            if (item != null)
            {
                // The catalogue string is passed as it is. Converting it to the device
                // representation is left to AddValueStringToResultList.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 8, item.Value, 1.0, missingParameterDescriptions); // Motor.cosPhiN
            }
            // The insulation class sets both an index in the motor data and the second temperature
            // threshold.
            item = partitionZusätzlicheMotordaten.GetItem("Iso.Cl.");
            if (item != null)
            {
                // Index and temperature are always assigned together in each branch, so the two
                // writes below always describe the same class.
                string sMotorInsulationIndex; // Parameter.MotInsuIdx
                string sMotorInsulationTemperature;
                switch (item.Value)
                {

                    // Letters map to indices 0 to 6 in the order Y, A, E, B, F, H, G, with
                    // temperatures rising from 90 to 180.
                    case "Y":
                        sMotorInsulationIndex = "0";
                        sMotorInsulationTemperature = "90";
                        break;
                    case "A":
                        sMotorInsulationIndex = "1";
                        sMotorInsulationTemperature = "105";
                        break;
                    case "E":
                        sMotorInsulationIndex = "2";
                        sMotorInsulationTemperature = "120";
                        break;
                    case "B":
                        sMotorInsulationIndex = "3";
                        sMotorInsulationTemperature = "130";
                        break;
                    case "F":
                        sMotorInsulationIndex = "4";
                        sMotorInsulationTemperature = "155";
                        break;
                    case "H":
                        sMotorInsulationIndex = "5";
                        sMotorInsulationTemperature = "180";
                        break;
                    // Classes H and G both map to 180 here, although
                    // InitializeMonitoringSettingsIntern maps index 6 to 200.
                    case "G":
                        sMotorInsulationIndex = "6";
                        sMotorInsulationTemperature = "180";
                        break;
                    // Unknown insulation classes fall back to index 3 and 130 degrees, the same as
                    // class B.
                    default:
                        sMotorInsulationIndex = "3";
                        sMotorInsulationTemperature = "130";
                        break;
                }
                // The index goes to the motor data and the temperature to the second PTC
                // threshold. InitializeMonitoringSettings later derives both thresholds from this
                // same index.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 9, sMotorInsulationIndex, 1.0, missingParameterDescriptions); // Motor.MotInsuIdx
                // Worked example: class F writes index 4 and the threshold 155.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11593, 4, sMotorInsulationTemperature, 1.0, missingParameterDescriptions); // Parameter.PtcTemp2
            }
            // First of two Imax writes. Both use the unscaled catalogue string.
            item = partitionAllgemeineDaten.GetItem("Imax");
            if (item != null)
            {
                // Maximum current input, later also written by InitializeMonitoringSettingsIntern
                // when ImaxMode selects motor data.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11590, 1, item.Value, 1.0, missingParameterDescriptions); // Parameter.ImaxInput
            }
            // Maximum speed input. InitializeMonitoringSettingsIntern writes the same target,
            // either from this item or from twice the rated speed.
            item = partitionAllgemeineDaten.GetItem("nmax");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11588, 1, item.Value, 1.0, missingParameterDescriptions); // Parameter.nEffMaxInput
            }
            // Motor inertia, which the speed controller step later reads back as input 10512/1.
            item = partitionAllgemeineDaten.GetItem("J");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 10512, 1, item.Value, 1.0, missingParameterDescriptions); // Inertia.JMot
            }
            // Rated torque is read from the additional data partition, not from the general data
            // partition.
            item = partitionZusätzlicheMotordaten.GetItem("MN");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 24694, 0, item.Value, 1.0, missingParameterDescriptions); // Parameter.MrEffSet
            }
            // The item name includes the reference temperature, so only this exact name is
            // matched.
            item = partitionZusätzlicheMotordaten.GetItem("KELL,20°C");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11267, 1, item.Value, 1.0, missingParameterDescriptions); // Motor.KELL
            }
            // Rotor temperature coefficient. Its unit is compared with the unit of the device
            // parameter before writing.
            item = partitionZusätzlicheMotordaten.GetItem("TCBr");
            if (item != null)
            {
                double scaling = 1; // Default: "%/°C"
                // The device parameter is fetched only for its Unit string, which selects the
                // scaling below.
                IIndexParameter indexParameter11267_3
                    = ParameterManager.GetIndexParameter(device, 11267, 3); // Motor.TCuRotor
                // Scaling applies only when the device unit is "%/1000°C" and the catalogue unit
                // is "%/°C"; 0.39 %/°C is written as 390. Every other unit combination is written
                // unscaled.
                if (indexParameter11267_3 != null &&
                    !string.IsNullOrEmpty(indexParameter11267_3.Unit) &&
                    !string.IsNullOrEmpty(item.Unit) &&
                    indexParameter11267_3.Unit.Equals("%/1000°C") &&
                    item.Unit.Equals("%/°C"))
                {
                    scaling = 1000; // "%/°C" --> "%/1000°C"
                }
                // Written once, with either 1 or 1000 as scaling.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11267, 3, item.Value, scaling, missingParameterDescriptions); // Motor.TCuRotor
            }

            // Reset explicitly so that only this description's connection item is used.
            powerConnection = null;
            item = partitionAllgemeineDaten.GetItem("Schaltung");
            if (item != null)
            {
                // Upper-cased with the invariant culture, so "Stern" and "stern" both match the
                // STERN checks below.
                powerConnection = item.Value.ToUpperInvariant();
            }

            // Skipped as a whole when either the partition or the connection is missing, so no
            // resistance or inductance is written without knowing the connection.
            partitionEinSträngigesErsatzschaltbild = motorDescription.LxdMotor.MotorDataSet.GetPartition("Einsträngiges Ersatzschaltbild");
            if (partitionEinSträngigesErsatzschaltbild != null
                && !string.IsNullOrEmpty(powerConnection))
            {
                // Stator phase resistance. Like the four items after it, it is written only when
                // present.
                item = partitionEinSträngigesErsatzschaltbild.GetItem("Rs (Strang)");
                if (item != null)
                {
                    // The catalogue gives phase values; for any connection other than STERN (after
                    // upper-casing), resistances and inductances are scaled by 1/3 and the
                    // magnetising current by sqrt(3).
                    if (powerConnection.Equals("STERN"))
                    {
                        // A star connection writes the phase value unchanged, so 0.9 stays 0.9.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 2, item.Value, 1.0, missingParameterDescriptions); // Motor.Rs
                    }
                    else
                    {
                        // Any connection string other than STERN takes this branch, including
                        // values this code does not otherwise recognise.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 2, item.Value, Div3, missingParameterDescriptions); // Motor.Rs
                    }
                }
                // Rotor resistance follows the same connection rule as Rs.
                item = partitionEinSträngigesErsatzschaltbild.GetItem("R2' (Strang)");
                if (item != null)
                {
                    if (powerConnection.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11266, 1, item.Value, 1.0, missingParameterDescriptions); // Machine.Rr
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11266, 1, item.Value, Div3, missingParameterDescriptions); // Machine.Rr
                    }
                }
                // Main inductance. The controller steps later read 11266/2 as an input.
                item = partitionEinSträngigesErsatzschaltbild.GetItem("Lh");
                if (item != null)
                {
                    if (powerConnection.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11266, 2, item.Value, 1.0, missingParameterDescriptions); // Machine.Lm
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11266, 2, item.Value, Div3, missingParameterDescriptions); // Machine.Lm
                    }
                }
                // Leakage inductance, written to Motor subindex 3, which the controller steps
                // later read as an input.
                item = partitionEinSträngigesErsatzschaltbild.GetItem("L1s");
                if (item != null)
                {
                    if (powerConnection.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 3, item.Value, 1.0, missingParameterDescriptions); // Motor.Ls
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11265, 3, item.Value, Div3, missingParameterDescriptions); // Motor.Ls
                    }
                }
                // Unlike the resistances and inductances, the magnetising current is scaled up, by
                // about 1.732, instead of down.
                item = partitionEinSträngigesErsatzschaltbild.GetItem("IµN (Strang)");
                if (item != null)
                {
                    if (powerConnection.Equals("STERN"))
                    {
                        // Star connection: the phase current is written unchanged.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11266, 3, item.Value, 1.0, missingParameterDescriptions); // Machine.Imag
                    }
                    else
                    {
                        // Example: a phase current of 2.0 A is scaled to about 3.46 A.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11266, 3, item.Value, Wurzel3, missingParameterDescriptions); // Machine.Imag
                    }
                }
            }

            // Optional I2t partition. Each of its three items is handled independently.
            partitionThermischerMotorschutz = motorDescription.LxdMotor.MotorDataSet.GetPartition("Thermischer Motorschutz, I2t");
            if (partitionThermischerMotorschutz != null)
            {
                // t1 is written whenever the item exists, even when it is zero or not numeric,
                // unlike t2 below.
                item = partitionThermischerMotorschutz.GetItem("t1");
                if (item != null)
                {
                    // Times given in minutes are converted to seconds: 5 min is written as 300.
                    if (!string.IsNullOrEmpty(item.Unit) && item.Unit.ToUpperInvariant().Equals("MIN"))
                    {
                        // The unit check is case-insensitive through ToUpperInvariant, so "min"
                        // and "Min" both count as minutes.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11596, 1, item.Value, 60.0, missingParameterDescriptions); // Parameter.I2t_t1
                    }
                    else
                    {
                        // Any other or empty unit is written unscaled.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11596, 1, item.Value, 1.0, missingParameterDescriptions); // Parameter.I2t_t1
                    }
                }
                // t2 is parsed first, because a zero or non-numeric value must not be written.
                item = partitionThermischerMotorschutz.GetItem("t2");
                if (item != null)
                {
                    // Receives the parsed value only for the positivity test. The write still
                    // passes the original item string.
                    double test;
                    // t2 is written only if it parses as a number greater than 0, so a zero or
                    // missing value leaves the device parameter untouched.
                    if (double.TryParse(item.Value, NumberStyles.Number, DorsaVo.LXD.NUMERICFORMATPROVIDER, out test))
                    {
                        // Parsing uses the number format provider of the motor description, so the
                        // accepted decimal separator follows that provider and not the current
                        // culture.
                        if (0.0 < test)
                        {
                            // Same minutes-to-seconds rule as t1. Worked example: 2 min is written
                            // as 120.
                            if (!string.IsNullOrEmpty(item.Unit) && item.Unit.ToUpperInvariant().Equals("MIN"))
                            {
                                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11596, 2, item.Value, 60.0, missingParameterDescriptions); // Parameter.I2t_t2
                            }
                            else
                            {
                                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11596, 2, item.Value, 1.0, missingParameterDescriptions); // Parameter.I2t_t2
                            }
                        }
                    }
                }
                // The coil influence ratio is written unscaled and unvalidated.
                item = partitionThermischerMotorschutz.GetItem("Q1e/Qe");
                if (item != null)
                {
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 11596, 3, item.Value, 1.0, missingParameterDescriptions); // Parameter.I2t_kI2t
                }
            }

            // Optional partition. Only the sensor name is read from it.
            partitionTemperatursensor = motorDescription.LxdMotor.MotorDataSet.GetPartition("Temperatursensor");
            if (partitionTemperatursensor != null)
            {
                // The sensor name selects a PtcSel code.
                item = partitionTemperatursensor.GetItem("Sensor");
                if (item != null)
                {
                    // Sensor names not listed leave PtcSel unchanged instead of writing a default.
                    string sensor = null; // Parameter.PtcSel
                    // Only five names are recognised. Codes 3 and 4 are never produced by this
                    // mapping.
                    switch (item.Value)
                    {
                        case "KTY83-110":
                            sensor = "0";
                            break;
                        case "KTY83+2xPTC":
                            sensor = "1";
                            break;
                        case "KTY84-130":
                            sensor = "2";
                            break;
                        case "PT1000":
                            sensor = "5";
                            break;
                        case "PT1000+2xPTC":
                            sensor = "6";
                            break;
                    }
                    // An unrecognised name leaves sensor null, so nothing is written.
                    if (sensor != null)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11593, 1, sensor, 1.0, missingParameterDescriptions);
                    }
                }
            }

            // The S1 curve has up to four points, each with an optional speed item and an optional
            // current item.
            partitionS1Kennlinie = motorDescription.LxdMotor.MotorDataSet.GetPartition("S1-Kennlinie");
            if (partitionS1Kennlinie != null)
            {
                // Speed and current are looked up independently, so a point can contribute just
                // one of its two values.
                for (int index = 1; index <= 4; index++)
                {
                    // For index 2 the item path is "n2/nn", written to subindex 3.
                    string xpathString = string.Format(CultureInfo.InvariantCulture, "n{0}/nn", index);
                    item = partitionS1Kennlinie.GetItem(xpathString);
                    if (item != null)
                    {
                        // Speed and current points alternate: point n goes to subindex 2n-1 and
                        // its current to 2n, so point 3 uses 5 and 6.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11597, ((index - 1) * 2) + 1, item.Value, 1.0,
                            missingParameterDescriptions); // Parameter.Iknee_SpeedI_*
                    }
                    // For index 2 the path is "I2/In", written to subindex 4.
                    xpathString = string.Format(CultureInfo.InvariantCulture, "I{0}/In", index);
                    item = partitionS1Kennlinie.GetItem(xpathString);
                    if (item != null)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11597, (index * 2), item.Value, 1.0,
                            missingParameterDescriptions); // Parameter.Iknee_SpeedI_*
                    }
                }
            }

            // Optional partition with up to 17 points.
            partitionLssSättigungskennlinie = motorDescription.LxdMotor.MotorDataSet.GetPartition("Lss-Sättigungskennlinie");
            if (partitionLssSättigungskennlinie != null)
            {
                // Up to 17 saturation points map directly onto subindices 1 to 17; missing points
                // are skipped.
                for (int index = 1; index <= 17; index++)
                {
                    // Worked example: point 5 reads "L5/Ln" and writes 11268/5.
                    string xpathString = string.Format(CultureInfo.InvariantCulture, "L{0}/Ln", index);
                    item = partitionLssSättigungskennlinie.GetItem(xpathString);
                    if (item != null)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11268, index, item.Value, 1.0,
                            missingParameterDescriptions); // Machine.Lsat_*
                    }
                }
            }

            // Imax is written a second time, here to 11269/0, in addition to ImaxInput above.
            item = partitionAllgemeineDaten.GetItem("Imax");
            if (item != null)
            {
                // Same catalogue Imax string as ImaxInput above, also unscaled.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11269, 0, item.Value, 1.0, missingParameterDescriptions); // Machine.IsatImax
            }

            // Optional current-dependence curve with four points.
            partitionStromabhängigkeitKtFaktor = motorDescription.LxdMotor.MotorDataSet.GetPartition("Stromabhängigkeit Kt-Faktor");
            if (partitionStromabhängigkeitKtFaktor != null)
            {
                for (int index = 1; index <= 4; index++)
                {
                    // Index 1 reads "I1/I0" into subindex 1 and "kT1/kT0" into subindex 2.
                    string xpathString = string.Format(CultureInfo.InvariantCulture, "I{0}/I0", index);
                    item = partitionStromabhängigkeitKtFaktor.GetItem(xpathString);
                    if (item != null)
                    {
                        // Same interleaving as the S1 curve: current at 2n-1, kT ratio at 2n.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11270, ((index - 1) * 2) + 1, item.Value, 1.0,
                            missingParameterDescriptions); // Machine.Imag_KT_*
                    }
                    xpathString = string.Format(CultureInfo.InvariantCulture, "kT{0}/kT0", index);
                    item = partitionStromabhängigkeitKtFaktor.GetItem(xpathString);
                    if (item != null)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11270, index * 2, item.Value, 1.0,
                            missingParameterDescriptions); // Machine.Imag_KT_*
                    }
                }
            }

            // Same 17-point layout and item paths as the Lss curve, but written to 11271.
            partitionLhSättigungskennlinie = motorDescription.LxdMotor.MotorDataSet.GetPartition("Lh-Sättigungskennlinie");
            if (partitionLhSättigungskennlinie != null)
            {
                for (int index = 1; index <= 17; index++)
                {
                    string xpathString = string.Format(CultureInfo.InvariantCulture, "L{0}/Ln", index);
                    item = partitionLhSättigungskennlinie.GetItem(xpathString);
                    if (item != null)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 11271, index, item.Value, 1.0,
                            missingParameterDescriptions); // Machine.Lh_sat_random_*
                    }
                }
            }

            // A second read of the same motor type item, this time deciding a separate flag.
            item = partitionZusätzlicheMotordaten.GetItem("Motor Type");
            if (item != null)
            {
                // 10561/0 is set to 1 for both "Servo-SM" and plain "SM", although the motor type
                // mapping above does not know "SM".
                if (item.Value.Equals("Servo-SM") || item.Value.Equals("SM"))
                {
                    // The value is a fixed "1". For every other motor type nothing is written to
                    // 10561/0.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 10561, 0, "1", 1.0, missingParameterDescriptions);
                }
            }

            // Returned without an error even when many items were missing. Absent items simply
            // produce no entries.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions);
        }

        /// <summary>
        /// Converts the factor to its device integer and steps back one count, so the written value
        /// sits one device increment below the computed one. Any failure in the conversion returns
        /// the value unchanged.
        /// </summary>
        private static double ReduceValueFor6073(IDevice device, IIndexParameterManager indexParameterManager, double newValueFor6073, double factorFor6073)
        {
            // If the new value is too big the device can't accept it and we have to reduce the value so it always can accept it
            // This is done in a rather clumsy way because the way the interface is made
            try
            {
                // The parameter is used only to convert between the engineering value and the
                // device integer, through the two CreateParameterValue calls.
                IIndexParameter parameter = indexParameterManager.GetIndexParameter(device, 24691, 0);
                // Example: with factor 100 and a value of 1.5, 150 goes in; if the device integer
                // is 150, the value read back for 149 is divided by 100 and gives 1.49.
                int intValue = Convert.ToInt32(indexParameterManager.CreateParameterValue(parameter, (newValueFor6073 * factorFor6073), null).DeviceValue);
                // Passing a null value with the device integer minus one asks for the reverse
                // conversion. The division by the factor undoes the multiplication applied on the
                // way in.
                double reducedValueFor6073 = Convert.ToDouble(indexParameterManager.CreateParameterValue(parameter, null, intValue - 1).Value) / factorFor6073;
                return reducedValueFor6073;
            }
            catch
            {
                // Any exception returns the unreduced value, so callers always get a usable
                // number.
                return newValueFor6073;
            }
        }

        /// <summary>
        /// Returns 100 when the high limit of 24691 lies between 3276 and 3277, and 1 otherwise,
        /// including when the parameter or its linear option is missing. The result is used both as
        /// the truncation resolution and as the write scaling.
        /// </summary>
        private static double Get6073Factor(IDevice device, int parameterOffset, IIndexParameterManager parameterManager)
        {
            // Default resolution. With 1, truncation keeps whole units only, so 1.45 becomes 1.
            double returnValue = 1;
            // Only the linear option of this parameter is examined. Its value is not read.
            IIndexParameter i900IsMaxFactor = parameterManager.GetIndexParameter(device, 24691 + parameterOffset, 0);
            if (i900IsMaxFactor != null)
            {
                // The cast uses "as", so an option of any other kind yields null and keeps the
                // default of 1.
                ILinearValue myslope = i900IsMaxFactor.Option as ILinearValue;
                double valueISMaxFactor;
                // The high limit is formatted to text and parsed back, which accepts whatever
                // numeric type HighLimit.Value holds.
                if (myslope != null &&
                    myslope.HighLimit != null && myslope.HighLimit.Value != null &&
                    double.TryParse(string.Format(DorsaVo.LXD.NUMERICFORMATPROVIDER, "{0}", myslope.HighLimit.Value), NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER,
                    out valueISMaxFactor) && valueISMaxFactor > 3276.0 && valueISMaxFactor < 3277.0)
                {
                    returnValue = 100.0;
                }
            }
            // 100 only when the high limit lies strictly inside the open interval checked above.
            return returnValue;
        }
        #endregion

        #region Controller Settings Initialization

        /// <summary>
        /// Copies the current controller inputs into the shared calculation structure as raw device
        /// integers. Returns null on success and an error text otherwise.
        /// </summary>
        private static string SetInputValuesCurrentController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps,
            InitializationFlags initializationFlags)
        {
            // A missing input counts only when no earlier selected step produces that index.
            int nErrorCounter = 0;
            try
            {
                IndexId indexId = new IndexId(11265 + parameterOffset, 3);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    // DeviceValue is used instead of Value, because the structure fields hold
                    // device integers. A negative or oversized value throws in Convert.ToUInt32
                    // and is reported through the catch.
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // After an identification run the main inductance is not read as an input, which
                // matches the filter in
                // GetCurrentControllerInputIndexIdListFilteredByInitializationFlags.
                if ((initializationFlags & InitializationFlags.IdentificationPerformed) == 0)
                {
                    // The main inductance lookup is skipped entirely after identification, so it
                    // can never count as missing in that case.
                    indexId = new IndexId(11266 + parameterOffset, 2);
                    result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                    if (result != null)
                    {
                        pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                    }
                    else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                    {
                        nErrorCounter++;
                    }
                }

                // Stator resistance, needed by this step regardless of the flags.
                indexId = new IndexId(11265 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11264 + parameterOffset, 0);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    // Convert.ToByte throws for values above 255. The catch then reports it as an
                    // input error.
                    pParamStorage.u8AuswahlRegelung = Convert.ToByte(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                // The first exception stops the remaining lookups. Fields already set stay in the
                // structure, but the caller discards it whenever errorMessage is set.
                return "Error while setting input data for current controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for current controller calculation";
            }

            // Null means success. GetDataStructureControllerSettingsExtern continues to the next
            // selected step only while this stays null.
            return null;
        }

        /// <summary>
        /// Base-index template of the current controller inputs. After an identification run,
        /// 11266/2 is removed from it by
        /// GetCurrentControllerInputIndexIdListFilteredByInitializationFlags.
        /// </summary>
        private static List<IndexId> InputIndexIdListCurrentController = new List<IndexId>
        {
            new IndexId(11265, 3),
            new IndexId(11266, 2),
            new IndexId(11265, 2),
            new IndexId(11264, 0)
        };

        /// <summary>
        /// Outputs every device version receives: two gains and one filter time.
        /// </summary>
        private static List<IndexId> OutputIndexIdListCurrentControllerInitial = new List<IndexId>
        {
            new IndexId(10562, 1),
            new IndexId(10562, 2),
            new IndexId(10563, 0)
        };

        private static List<IndexId> OutputIndexIdListCurrentControllerAddedBy0102 = new List<IndexId>
        {
            new IndexId(10294, 6),
            new IndexId(10294, 7)
        };

        /// <summary>
        /// Used by three methods, so all of them report the same version-dependent set of output
        /// ids.
        /// </summary>
        private static List<IndexId> OutputIndexIdListCurrentController(IDevice device)
        {
            // Copies the template, so the AddRange below never changes the static list.
            List<IndexId> returnValue = new List<IndexId>(OutputIndexIdListCurrentControllerInitial);
            // Without the description service, only the three initial outputs are reported.
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return returnValue;
            }
            var deviceDescription = descriptionManager.GetDescription(device);
            // A missing description, identity or version is treated like an older device.
            if ((deviceDescription != null) &&
                    (deviceDescription.Identity != null) &&
                    (deviceDescription.Identity.Version != null))
            {
                if (deviceDescription.Identity.Version >= new Version(1, 2, 0, 0)) // Parameter "10294 HandModeControlValues" added by device description 1.2.0.0
                {
                    returnValue.AddRange(OutputIndexIdListCurrentControllerAddedBy0102);
                }
            }
            // Either three or five ids.
            return returnValue;
        }

        /// <summary>
        /// Copies the calculated current controller values from the structure into the result as
        /// device values.
        /// </summary>
        private static void GetOutputParameterValuesCurrentController(
            IDevice device, int parameterOffset,
            IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            // AddDeviceValueToResultList receives the raw structure integers, while the catalogue
            // path passes engineering strings with a scaling.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10562, 1, paramStorage.u32VpStromregler, result); //VpCurrCtrl
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10562, 2, paramStorage.u32TnStromregler, result); //TnCurrCtrl
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10563, 0, paramStorage.u16StrSollwFilter, result); //T1IqFilt
            // Looked up again here instead of reusing OutputIndexIdListCurrentController, so the
            // version rule is repeated in both places.
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return;
            }
            var deviceDescription = descriptionManager.GetDescription(device);
            if ((deviceDescription != null) &&
                    (deviceDescription.Identity != null) &&
                    (deviceDescription.Identity.Version != null))
            {
                // Must match the version check in OutputIndexIdListCurrentController, or the
                // outputs written and the outputs reported would differ.
                if (deviceDescription.Identity.Version >= new Version(1, 2, 0, 0)) // Parameter "10294 HandModeControlValues" added by device description 1.2.0.0
                {
                    // VpCurrCtrlDyn
                    AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10294, 6, paramStorage.u32CurrCtrlGainHandMode, result);
                    // TnCurrCtrlDyn
                    AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10294, 7, paramStorage.u32CurrCtrlResetTimeHandMode, result);
                }
            }
        }
        #endregion

        #region Controller Settings Initialization - Imin Controller

        /// <summary>
        /// Reads the two inputs of the Imin controller, leakage inductance and stator resistance,
        /// into the structure.
        /// </summary>
        private static string SetInputValuesIminController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            // Follows the same counting rule as the current controller: an output of an earlier
            // step is not counted as missing.
            int nErrorCounter = 0;
            try
            {
                IndexId indexId;
                IParameterValue result;

                // When the current controller step is also selected, this index has already been
                // read into the same field, and it is read again here.
                indexId = new IndexId(11265 + parameterOffset, 3); // Motor.Lss
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 2); // Motor.Rs
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for Imin controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for Imin controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Lists exactly the two indices that SetInputValuesImaxController...
        /// SetInputValuesIminController reads, so the caller is asked for exactly what the step
        /// needs.
        /// </summary>
        private static List<IndexId> InputIndexIdListIminController = new List<IndexId>
        {
            new IndexId(11265, 3),
            new IndexId(11265, 2)
        };

        /// <summary>
        /// The Imin gain and reset time, filled from the structure after the native calculation.
        /// </summary>
        private static List<IndexId> OutputIndexIdListIminController = new List<IndexId>
        {
            new IndexId(11013, 1),
            new IndexId(11013, 2)
        };

        /// <summary>
        /// Adds the two Imin values with the caller's offset.
        /// </summary>
        private static void GetOutputParameterValuesIminController(IDevice device, int parameterOffset, IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11013, 1, paramStorage.u32IminCtrlVp, result); //VpIminCtrl
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11013, 2, paramStorage.u32IminCtrlTn, result); //TnIminCtrl
        }
        #endregion

        #region Controller Settings Initialization - Field Controller

        /// <summary>
        /// Besides motor data, this step reads the current controller gains 10562/1 and 10562/2,
        /// which a current controller step selected in the same run can provide.
        /// </summary>
        private static string SetInputValuesFieldController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int nErrorCounter = 0;
            try
            {
                // The first of six inputs. Their order matches InputIndexIdListFieldController.
                IndexId indexId = new IndexId(11266 + parameterOffset, 2);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 3);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11266 + parameterOffset, 1);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Rotorwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // When this index is only produced by an earlier selected step, the field stays at
                // its default in the structure passed to the native calculation.
                indexId = new IndexId(10562 + parameterOffset, 1);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32VpStromregler = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(10562 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32TnStromregler = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for field controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for field controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Six inputs, listed in the same order as SetInputValuesFieldController reads them.
        /// </summary>
        private static List<IndexId> InputIndexIdListFieldController = new List<IndexId>
        {
            new IndexId(11266, 2),
            new IndexId(11265, 3),
            new IndexId(11266, 1),
            new IndexId(10562, 1),
            new IndexId(10562, 2),
            new IndexId(11265, 2)
        };

        /// <summary>
        /// Field controller gain and reset time.
        /// </summary>
        private static List<IndexId> OutputIndexIdListFieldController = new List<IndexId>
        {
            new IndexId(10688, 1),
            new IndexId(10688, 2)
        };

        /// <summary>
        /// The reset time comes from a 16-bit field, the gain from a 32-bit one.
        /// </summary>
        private static void GetOutputParameterValuesFieldController(IDevice device, int parameterOffset, IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10688, 1, paramStorage.u32VPField, result); //VP_Field
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10688, 2, paramStorage.u16TNField, result); //TN_Field
        }
        #endregion

        #region Controller Settings Initialization - Field Weak Controller

        /// <summary>
        /// Reads a measurement filter time, both inductances, the rotor resistance and the rated
        /// frequency for the field weakening controller.
        /// </summary>
        private static string SetInputValuesFieldWeakController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int nErrorCounter = 0;
            try
            {
                // The only input of this step that no other step reads.
                IndexId indexId = new IndexId(10723 + parameterOffset, 0);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    // Convert.ToUInt16 limits this input to 0 to 65535. Larger values end in the
                    // catch.
                    pParamStorage.u16TF_MVmeasure = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11266 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 3);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11266 + parameterOffset, 1);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Rotorwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // The rated frequency is also read by the Imax and flying restart steps, each into
                // the same field.
                indexId = new IndexId(11265 + parameterOffset, 5);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for field weak controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for field weak controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Five inputs, in the same order as the reads above.
        /// </summary>
        private static List<IndexId> InputIndexIdListFieldWeakController = new List<IndexId>
        {
            new IndexId(10723, 0),
            new IndexId(11266, 2),
            new IndexId(11265, 3),
            new IndexId(11266, 1),
            new IndexId(11265, 5)
        };

        /// <summary>
        /// Field weakening gain and reset time.
        /// </summary>
        private static List<IndexId> OutputIndexIdListFieldWeakController = new List<IndexId>
        {
            new IndexId(10720, 1),
            new IndexId(10720, 2)
        };

        /// <summary>
        /// Adds both field weakening values with the caller's offset.
        /// </summary>
        private static void GetOutputParameterValuesFieldWeakController(IDevice device, int parameterOffset, IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10720, 1, paramStorage.u32VPFieldweak, result); //VpFieldWeak
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10720, 2, paramStorage.u32TNFieldweak, result); //TnFieldWeak
        }
        #endregion

        #region Controller Settings Initialization - Imax Controller

        /// <summary>
        /// Reads rated frequency, speed, current, leakage inductance and cos phi for the Imax
        /// controller.
        /// </summary>
        private static string SetInputValuesImaxController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int nErrorCounter = 0;
            try
            {
                // When only the current controller is selected before this step, none of these
                // inputs is produced earlier, so each must be present in the list.
                IndexId indexId = new IndexId(11265 + parameterOffset, 5);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 4);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16Motornenndrehzahl = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // The set current is read as a 32-bit device integer into u32InennMot.
                indexId = new IndexId(24693 + parameterOffset, 0);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32InennMot = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 3);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // cos phi is read as a 16-bit device integer, so the device representation carries
                // any fractional scaling.
                indexId = new IndexId(11265 + parameterOffset, 8);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16MotornennCosphi = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for Imax controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for Imax controller calculation";
            }

            return null;
        }

        /// <summary>
        /// This list also contains Rs (11265/2), which SetInputValuesImaxController never reads;
        /// the caller is asked for a value the step does not use.
        /// </summary>
        private static List<IndexId> InputIndexIdListImaxController = new List<IndexId>
        {
            new IndexId(11265, 5),
            new IndexId(11265, 4),
            new IndexId(24693, 0),
            new IndexId(11265, 3),
            new IndexId(11265, 2),
            new IndexId(11265, 8)
        };

        /// <summary>
        /// Imax controller gain and reset time.
        /// </summary>
        private static List<IndexId> OutputIndexIdListImaxController = new List<IndexId>
        {
            new IndexId(11016, 1),
            new IndexId(11016, 2)
        };

        /// <summary>
        /// Adds both Imax controller values with the caller's offset.
        /// </summary>
        private static void GetOutputParameterValuesImaxController(IDevice device, int parameterOffset, IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11016, 1, paramStorage.u32ImaxCtrlVp, result); //VpIMax
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11016, 2, paramStorage.u32ImaxCtrlTn, result); //TnIMax
        }
        #endregion

        #region Controller Settings Initialization - Flying Restart Controller

        /// <summary>
        /// Reads both inductances, stator resistance and rated frequency for the flying restart
        /// calculation.
        /// </summary>
        private static string SetInputValuesFlyRestartController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int nErrorCounter = 0;
            try
            {
                IndexId indexId = new IndexId(11265 + parameterOffset, 3);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11266 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // Rated frequency is the last of the four inputs.
                indexId = new IndexId(11265 + parameterOffset, 5);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for flying restart controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for flying restart controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Four inputs, matching the reads above.
        /// </summary>
        private static List<IndexId> InputIndexIdListFlyRestartController = new List<IndexId>
        {
            new IndexId(11265, 3),
            new IndexId(11266, 2),
            new IndexId(11265, 2),
            new IndexId(11265, 5)
        };

        /// <summary>
        /// A single output, one time value.
        /// </summary>
        private static List<IndexId> OutputIndexIdListFlyRestartController = new List<IndexId>
        {
            new IndexId(11171, 0)
        };

        /// <summary>
        /// Adds the single flying restart value with the caller's offset.
        /// </summary>
        private static void GetOutputParameterValuesFlyRestartController(IDevice device, int parameterOffset, IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11171, 0, paramStorage.u16FlyingRestartTi, result);
        }
        #endregion

        #region Controller Settings Initialization - Speed Controller

        /// <summary>
        /// The largest input set: current controller gains, stator resistance, a filter time,
        /// encoder and model data, three inertias, a frequency and a coupling value.
        /// </summary>
        private static string SetInputValuesSpeedController(
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            ref CalculationStructureI900 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int nErrorCounter = 0;
            try
            {
                IndexId indexId = new IndexId(10562 + parameterOffset, 1);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32VpStromregler = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(10562 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32TnStromregler = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(11265 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // Filter time read as a 16-bit value into u16DrzFilterzeitkonst.
                indexId = new IndexId(10500 + parameterOffset, 0);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16DrzFilterzeitkonst = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // Read as a byte into u8ModellVersionSlotA. Values above 255 end in the catch.
                indexId = new IndexId(11743 + parameterOffset, 5);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u8ModellVersionSlotA = Convert.ToByte(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // Encoder line count, read as a 32-bit device integer.
                indexId = new IndexId(11330 + parameterOffset, 1);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32EncStrichzahl1 = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // Motor inertia, which the catalogue mapping writes from the "J" item.
                indexId = new IndexId(10512 + parameterOffset, 1);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32InertiaMotor = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(10512 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32InertiaLoad1 = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // The inertia subindices are read in the order 1, 2, 5, then 4 and 3 for frequency
                // and coupling.
                indexId = new IndexId(10512 + parameterOffset, 5);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u32InertiaLoad2 = Convert.ToUInt32(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                indexId = new IndexId(10512 + parameterOffset, 4);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u16EigenFreq = Convert.ToUInt16(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }

                // The coupling is read as a byte, the last of eleven inputs.
                indexId = new IndexId(10512 + parameterOffset, 3);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pParamStorage.u8Coupling = Convert.ToByte(result.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    nErrorCounter++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for speed controller calculation: " + ex.Message;
            }

            if (nErrorCounter != 0)
            {
                return "Incomplete input data for speed controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Eleven inputs, in the same order as SetInputValuesSpeedController reads them.
        /// </summary>
        private static List<IndexId> InputIndexIdListSpeedController = new List<IndexId>
        {
            new IndexId(10562, 1),
            new IndexId(10562, 2),
            new IndexId(11265, 2),
            new IndexId(10500, 0),
            new IndexId(11743, 5),
            new IndexId(11330, 1),
            new IndexId(10512, 1),
            new IndexId(10512, 2),
            new IndexId(10512, 5),
            new IndexId(10512, 4),
            new IndexId(10512, 3)
        };

        /// <summary>
        /// Three speed controller values and one setpoint filter time.
        /// </summary>
        private static List<IndexId> OutputIndexIdListSpeedController = new List<IndexId>
        {
            new IndexId(10496, 1),
            new IndexId(10496, 2),
            new IndexId(10496, 3),
            new IndexId(10499, 0)
        };

        /// <summary>
        /// The parameter order differs from the other output methods: parameterManager comes before
        /// parameterOffset.
        /// </summary>
        private static void GetOutputParameterValuesSpeedController(
            IDevice device, IParameterManager parameterManager, int parameterOffset,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10496, 1, paramStorage.u32VpDrehzahlregler, result);
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10496, 2, paramStorage.u16TnDrehzahlregler, result);
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10496, 3, paramStorage.u16TdDrehzahlregler, result);
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 10499, 0, paramStorage.u16DrzSollwFilter, result);
        }
        #endregion

        #region Controller Settings Initialization - VFC Settings

        /// <summary>
        /// V/f inputs: rated voltage and rated frequency.
        /// </summary>
        private static List<IndexId> InputIndexIdListVfcSettings = new List<IndexId>
        {
            new IndexId(11265, 7),
            new IndexId(11265, 5)
        };

        /// <summary>
        /// V/f reference voltage and frequency. The catalogue mapping and the estimation also write
        /// these.
        /// </summary>
        private static List<IndexId> OutputIndexIdListVfcSettings = new List<IndexId>
        {
            new IndexId(11009, 1),
            new IndexId(11009, 2)
        };

        /// <summary>
        /// Unlike the controller steps, every missing VFC input is an error. Outputs of earlier
        /// steps are not consulted here.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesVfcSettings(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            int nErrorCounter = 0;
            Dictionary<IndexId, IParameterValue> pList =
                new Dictionary<IndexId, IParameterValue>();

            try
            {
                IndexId indexId = new IndexId(11265 + parameterOffset, 7); // Motor.UN
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;

                indexId = new IndexId(11265 + parameterOffset, 5); // Motor.fN
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Error while getting input data for VFC settings initialization: " + ex.Message);
            }

            if (nErrorCounter != 0)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Incomplete input data for VFC settings initialization");
            }

            return new Result<Dictionary<IndexId, IParameterValue>>(pList);
        }

        /// <summary>
        /// Copies rated voltage and frequency unchanged into the V/f reference, parsing and
        /// re-formatting each with the invariant culture.
        /// </summary>
        private void InitializeVfcSettings(
            IDevice device, int parameterOffset,
            Dictionary<IndexId, IParameterValue> inputParameterValueList,
            IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            IndexId indexId;

            indexId = new IndexId(11265 + parameterOffset, 7); // Motor.UN
            // ContainsKey guards each copy, although SetInputValuesVfcSettings only succeeds when
            // both keys are present.
            if (inputParameterValueList.ContainsKey(indexId))
            {
                // Value, not DeviceValue, is used, so the copy goes through the same string and
                // scaling path as catalogue values.
                double valueToSet = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11009, 1, valueToSet.ToString(CultureInfo.InvariantCulture), 1.0,
                    outputParameterValueList); // VfReference.UsNenn
            }

            indexId = new IndexId(11265 + parameterOffset, 5); // Motor.fN
            if (inputParameterValueList.ContainsKey(indexId))
            {
                double valueToSet = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11009, 2, valueToSet.ToString(CultureInfo.InvariantCulture), 1.0,
                    outputParameterValueList); // VfReference.fNenn
            }
        }
        #endregion

        #region Controller Settings Initialization - Protection Settings

        /// <summary>
        /// Rated speed, main supply input and set current: the inputs for nEffMax and the current
        /// factor.
        /// </summary>
        private static List<IndexId> InputIndexIdListProtectionSettings = new List<IndexId>
        {
            new IndexId(11265, 4),
            new IndexId(11743, 2),
            new IndexId(24693, 0)
        };

        /// <summary>
        /// The two protection outputs, nEffMax and the maximum current factor.
        /// </summary>
        private static List<IndexId> OutputIndexIdListProtectionSettings = new List<IndexId>
        {
            new IndexId(24704, 0),
            new IndexId(24691, 0)
        };

        /// <summary>
        /// Same pattern as the VFC input check, with three required inputs stored under their
        /// offset ids.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesProtectionSettings(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            int nErrorCounter = 0;
            Dictionary<IndexId, IParameterValue> pList =
                new Dictionary<IndexId, IParameterValue>();

            try
            {
                // Rated speed, from which nEffMax is derived.
                IndexId indexId = new IndexId(11265 + parameterOffset, 4);
                var result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;

                indexId = new IndexId(11743 + parameterOffset, 2);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;

                indexId = new IndexId(24693 + parameterOffset, 0);
                result = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (result != null)
                {
                    pList.Add(indexId, result);
                }
                else nErrorCounter++;
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Error while getting input data for protection settings initialization: " + ex.Message);
            }

            if (nErrorCounter != 0)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Incomplete input data for protection settings initialization");
            }

            return new Result<Dictionary<IndexId, IParameterValue>>(pList);
        }

        /// <summary>
        /// Indexes the dictionary directly, relying on SetInputValuesProtectionSettings having
        /// found all three inputs.
        /// </summary>
        private void InitializeProtectionSettings(
            IDevice device, int parameterOffset,
            Dictionary<IndexId, IParameterValue> inputParameterValueList,
            IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            IndexId indexId;

            // The key carries the offset, matching how SetInputValuesProtectionSettings stored it.
            indexId = new IndexId(11265 + parameterOffset, 4);
            double valueMotorRatedSpeed
                = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
            // Same rule as in the catalogue mapping: nEffMax is written as 1.5 times the rated
            // speed.
            AddValueStringToResultList(device, parameterOffset, ParameterManager, 24704, 0, (valueMotorRatedSpeed).ToString(CultureInfo.InvariantCulture), 1.5,
                outputParameterValueList); // Parameter.nEffMax

            // Starts at the upper bound and is kept when either input is not positive.
            double defaultMaximalMotorCurrentFactor = 1.5;
            indexId = new IndexId(11743 + parameterOffset, 2);
            // Parsed with the invariant culture, the same as the catalogue path.
            double mainSupplyVoltage = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
            indexId = new IndexId(24693 + parameterOffset, 0);
            double ratedMotorCurrent = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
            // Same resolution rule as the catalogue path: 100 or 1.
            double factor = Get6073Factor(device, parameterOffset, ParameterManager);

            // Unlike the catalogue path, the ratio here divides by the rated current read from the
            // device, not by the catalogue IN.
            if (mainSupplyVoltage > 0.0 && ratedMotorCurrent > 0.0)
            {
                // Worked example: a supply input of 20 with a rated current of 16 gives 1.25,
                // which is below the 1.5 limit.
                defaultMaximalMotorCurrentFactor =
                    Math.Min(defaultMaximalMotorCurrentFactor, mainSupplyVoltage / ratedMotorCurrent);
                // With factor 100, 1.25 stays 1.25. With factor 1, it would truncate to 1.
                defaultMaximalMotorCurrentFactor = Math.Truncate(defaultMaximalMotorCurrentFactor * factor) / factor;
            }

            // As in the catalogue path, the value is moved one device count lower before writing.
            defaultMaximalMotorCurrentFactor = ReduceValueFor6073(device, ParameterManager, defaultMaximalMotorCurrentFactor, factor);
            AddValueStringToResultList(device, parameterOffset, ParameterManager, 24691, 0, defaultMaximalMotorCurrentFactor.ToString(CultureInfo.InvariantCulture), factor,
                outputParameterValueList); // Parameter.ImotMaxSetFactor
        }
        #endregion

        #region Calculate parameter values

        /// <summary>
        /// Fills one structure with the inputs of every selected controller step. The same
        /// structure is then passed to the native calculation.
        /// </summary>
        private static CalculationStructureI900 GetDataStructureControllerSettingsExtern(
            IDevice device, IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset,
            InitializationFlags initializationFlags,
            out string errorMessage,
            List<IndexId> outputIndexIdListOfPreviousSteps)
        {
            errorMessage = null;
            // The offset argument is overwritten with 0 here, so every input lookup and every
            // output id added to outputIndexIdListOfPreviousSteps in this method uses the base
            // indices regardless of what the caller passed.
            parameterOffset = 0;

            // A fresh structure per call, so fields of unselected steps keep their default values.
            CalculationStructureI900 pParamStorage = new CalculationStructureI900();

            // The steps run in a fixed order and each one appends its outputs to
            // outputIndexIdListOfPreviousSteps; a later step then accepts a missing input that an
            // earlier step produces, so reordering the steps changes which inputs are required.
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                errorMessage = SetInputValuesCurrentController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps, initializationFlags);
                // Outputs are added even when this step just reported an error. The later steps
                // are skipped anyway.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListCurrentController(device), parameterOffset));
            }

            // Each later step runs only while no error has been reported, so the first incomplete
            // step stops the chain and its message is the one returned.
            if (errorMessage == null && (initializationFlags & InitializationFlags.IminController) != 0)
            {
                errorMessage = SetInputValuesIminController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListIminController, parameterOffset));
            }

            if (errorMessage == null && (initializationFlags & InitializationFlags.FieldController) != 0)
            {
                errorMessage = SetInputValuesFieldController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListFieldController, parameterOffset));
            }

            if (errorMessage == null && (initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                errorMessage = SetInputValuesFieldWeakController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListFieldWeakController, parameterOffset));
            }

            if (errorMessage == null && (initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                errorMessage = SetInputValuesImaxController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListImaxController, parameterOffset));
            }

            if (errorMessage == null && (initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                errorMessage = SetInputValuesFlyRestartController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListFlyRestartController, parameterOffset));
            }

            if (errorMessage == null && (initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                errorMessage = SetInputValuesSpeedController(inputParameterValueList, parameterOffset,
                    ref pParamStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListSpeedController, parameterOffset));
            }

            // Returned even on error, so the caller must check errorMessage before using it.
            return pParamStorage;
        }

        /// <summary>
        /// Returns the native status byte, or 1 if the call was never reached. Failures are
        /// described through errorMessage.
        /// </summary>
        private static byte InitializeControllerSettingsExtern(ref CalculationStructureI900 paramStorage,
            InitializationFlags initializationFlags,
            out string errorMessage)
        {
            // Every early failure returns this 1, so only errorMessage separates those cases from
            // a native status of 1.
            byte returnValue = 1;
            errorMessage = null;

            // The library is expected in the directory of the entry assembly, not the current
            // working directory.
            string defaultDLLPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // GetDirectoryName returns null for a root path, which is reported here as an error.
            if (defaultDLLPath == null)
            {
                errorMessage = "Error while determining directory for calculation Dll.";
                return returnValue;
            }
            // The library file name is fixed, and both native entry points in this class load the
            // same file.
            string dllName = Path.Combine(defaultDLLPath, "Device.i900.Calculations.dll");
            // A missing file is reported by its full path before any load is attempted.
            if (!File.Exists(dllName))
            {
                errorMessage =
                    String.Format(CultureSettings.Language, "Calculation DLL not found: {0}", dllName);
                return returnValue;
            }

            IntPtr pDll;
            try
            {
                // Exceptions from the load are turned into an error text that includes the path.
                pDll = NativeMethods.LoadLibrary(dllName);
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}\n\n{2}", "Error while loading calculation Dll:", ex.Message, dllName);
                return returnValue;
            }

            // LoadLibrary reports failure with a null handle rather than an exception, so the zero
            // check is what actually catches a missing dependency or a wrong bitness.
            if (pDll.ToInt64().Equals(0))
            {
                // A zero handle also ends here with the path in the message.
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pDll is 0.", dllName);
                return returnValue;
            }

            IntPtr pFunction;
            try
            {
                // The export is looked up by the undecorated name "CalculateControllerValues".
                pFunction = NativeMethods.GetProcAddress(pDll, "CalculateControllerValues");
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                        "{0}\n{1}\n\n{2}", "Error while getting function pointer in calculation Dll:", ex.Message,
                        dllName);
                return returnValue;
            }

            // A zero pointer means the export was not found in the loaded library.
            if (pFunction.ToInt64().Equals(0))
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pFunction is 0.", dllName);
                return returnValue;
            }

            // The flag bits are passed unchanged to the native function as its controller
            // selection, so the numeric values of InitializationFlags must match what the library
            // expects.
            int controlMode = (int)initializationFlags;

            Delegate tempDelegate;
            try
            {
                // Binds the pointer to the Cdecl delegate type declared at the end of this class.
                tempDelegate = Marshal.GetDelegateForFunctionPointer(pFunction,
                    typeof(CalculateControllerValuesFunction));
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while getting delegate for function pointer in calculation Dll.",
                    ex.Message, pDll, pFunction);
                return returnValue;
            }

            // The "as" cast yields null instead of throwing when the delegate type does not match.
            CalculateControllerValuesFunction calculateControllerValuesFunction =
                tempDelegate as CalculateControllerValuesFunction;

            // Reported with both pointers, formatted with the regional settings.
            if (calculateControllerValuesFunction == null)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                        "{0}\n{1}\npDll={2}\npFunction={3}",
                        "Error while casting delegate for function in calculation Dll.",
                        "Casting delegate function pointer failed.",
                        pDll, pFunction);
                return returnValue;
            }

            // paramStorage is passed by reference; the native function reads the inputs set
            // earlier and writes the calculated gains back into the same structure.
            try
            {
                //Use the function that was retrieved using GetProcAddress.
                returnValue =
                    calculateControllerValuesFunction(ref paramStorage, controlMode);
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}", "Error while calling function in calculation Dll.", ex.Message);
                return returnValue;
            }

            // FreeLibrary runs only on the success path; every earlier return after a successful
            // LoadLibrary leaves the library loaded.
            try
            {
                //Unload the library.
                NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "Error while calling FreeLibrary for calculation Dll.", ex.Message);
                return returnValue;
            }

            // On success errorMessage stays null and the native status is returned.
            return returnValue;
        }

        /// <summary>
        /// Adds outputs only for the selected steps, in the same order as the inputs were set,
        /// using the offset supplied by the caller.
        /// </summary>
        private static void EvaluateDataStructureControllerSettingsExtern(IDevice device, int parameterOffset,
            InitializationFlags initializationFlags,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // Obtained from SystemManager, not from the injected property, and passed to each
            // output method.
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();

            // The flags are tested again here, so an output method only runs for a step whose
            // inputs were set.
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                GetOutputParameterValuesCurrentController(device, parameterOffset, parameterManager,
                    ref paramStorage, outputParameterValueList);
            }

            if ((initializationFlags & InitializationFlags.IminController) != 0)
            {
                GetOutputParameterValuesIminController(device, parameterOffset, parameterManager,
                    ref paramStorage, outputParameterValueList);
            }

            if ((initializationFlags & InitializationFlags.FieldController) != 0)
            {
                GetOutputParameterValuesFieldController(device, parameterOffset, parameterManager,
                    ref paramStorage, outputParameterValueList);
            }

            if ((initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                GetOutputParameterValuesFieldWeakController(device, parameterOffset, parameterManager,
                    ref paramStorage, outputParameterValueList);
            }

            if ((initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                GetOutputParameterValuesImaxController(device, parameterOffset, parameterManager,
                    ref paramStorage, outputParameterValueList);
            }

            if ((initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                GetOutputParameterValuesFlyRestartController(device, parameterOffset, parameterManager,
                    ref paramStorage, outputParameterValueList);
            }

            if ((initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                GetOutputParameterValuesSpeedController(device, parameterManager, parameterOffset,
                    ref paramStorage, outputParameterValueList);
            }
        }
        #endregion

        #region Types to be published externally

        /// <summary>
        /// Get the list of motor control ParameterIds required as an input for controller initialization.
        /// </summary>
        /// <param name="device">Device for which the input parameters are to be returned.</param>
        /// <param name="parameterOffset">Parameter offset to be added.</param>
        /// <param name="initializationFlags">Bit field determining what indices are to be
        /// considered in initialization.</param>
        /// <returns>Dictionary of the ParameterIds required for controller parameter initialization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersControllerSettingsInitialization(
            IDevice device,
            int parameterOffset,
            InitializationFlags initializationFlags)
        {
            // Collects the parameter definitions of every input still needed after earlier steps
            // are taken into account.
            Dictionary<ParameterId, IParameter> parameterList =
                new Dictionary<ParameterId, IParameter>();

            // Replaced by each step in turn and never accumulated.
            IList<IndexId> indexIdList;

            // Grows as the steps are processed. Each later step subtracts it from its own inputs.
            List<IndexId> outputIndexIdListOfPreviousSteps = new List<IndexId>();
            // Summed over all steps, so the error text reports the total across every selected
            // step.
            int errorCounter = 0;

            // Input lists are always built with offset 0 here, and inputs produced by earlier
            // selected steps are removed so the caller is not asked for values this initialization
            // computes itself.
            if ((initializationFlags & InitializationFlags.ProtectionSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListProtectionSettings, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, 0));
            }

            // Protection outputs do not overlap the VFC inputs, so this list is never reduced in
            // practice.
            if ((initializationFlags & InitializationFlags.VfcSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListVfcSettings, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, 0));
            }

            // Filtered before the offset is applied, so the comparison with base index 11266
            // works.
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                // Drops the main inductance only when identification has been performed.
                indexIdList = GetCurrentControllerInputIndexIdListFilteredByInitializationFlags(
                    InputIndexIdListCurrentController, initializationFlags);
                // Offset 0 again, matching the other steps in this method.
                indexIdList = GetIndexIdListWithOffset(indexIdList, 0);
                // Inputs produced by the protection or VFC steps are removed here.
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                // Uses the version-dependent output list, so later steps may skip the hand-mode
                // gains on newer devices.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListCurrentController(device), 0));
            }

            if ((initializationFlags & InitializationFlags.IminController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    InputIndexIdListIminController, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListIminController, 0));
            }

            if ((initializationFlags & InitializationFlags.FieldController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    InputIndexIdListFieldController, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListFieldController, 0));
            }

            if ((initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    InputIndexIdListFieldWeakController, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListFieldWeakController, 0));
            }

            if ((initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    InputIndexIdListImaxController, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListImaxController, 0));
            }

            if ((initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    InputIndexIdListFlyRestartController, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListFlyRestartController, 0));
            }

            if ((initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    InputIndexIdListSpeedController, 0);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListSpeedController, 0));
            }

            // Partial results are still returned with the error.
            if (0 < errorCounter)
            {
                // Only the number is reported, not which parameters were missing.
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }

        /// <summary>
        /// Returns a new list, leaving the static template unchanged.
        /// </summary>
        private static IList<IndexId> GetCurrentControllerInputIndexIdListFilteredByInitializationFlags(
            IEnumerable<IndexId> indexIdList, InitializationFlags initializationFlags)
        {
            // Keeps the input order of the template for every index that survives the filter.
            List<IndexId> indexIdListFiltered = new List<IndexId>();
            foreach (IndexId indexId in indexIdList)
            {
                // Drops 11266/2 from the current controller inputs only when
                // IdentificationPerformed is set; every other index is kept.
                if ((initializationFlags & InitializationFlags.IdentificationPerformed) == 0
                    || 11266 != indexId.Index
                    || 2 != indexId.SubIndex)
                {
                    indexIdListFiltered.Add(indexId);
                }
            }

            // With IdentificationPerformed set, three of the four template entries remain.
            return indexIdListFiltered;
        }

        /// <summary>
        /// Get the values required for controller parameter initialization from the motor description.
        /// </summary>
        /// <param name="device">Device to which motor parameters are to be transferred.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <param name="initializationFlags">Flags specifying what indices should be initialized.</param>
        /// <param name="motorDescription">Motor description to read controller parameters from.</param>
        /// <returns>Dictionary of the output parameter values.</returns>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> InitializeControllerSettings(
            IDevice device,
            int parameterOffset,
            InitializationFlags initializationFlags,
            IList<IParameterValue> inputParameterValueList,
            IMotorDescription motorDescription)
        {
            // Reused for the input check and then for the native call.
            string errorMessage;

            // Returned only on errors and always empty. The success result is
            // missingParameterDescriptionsVfcCommon.
            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptions =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // Checked first, because every write below needs the device for its parameter
            // definitions.
            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Device not specified.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Input parameter value list is not specified");
            }

            // Shared by the protection, VFC and controller steps within this call.
            List<IndexId> outputIndexIdListOfPreviousSteps = new List<IndexId>();

            // Receives protection and VFC values first, then the controller outputs.
            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptionsVfcCommon =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if ((initializationFlags & InitializationFlags.ProtectionSettings) != 0)
            {
                // Always requires its three inputs, whichever other steps are selected.
                IResult<Dictionary<IndexId, IParameterValue>> inputResult =
                    SetInputValuesProtectionSettings(inputParameterValueList, parameterOffset);
                // Returns before anything has been computed, with the step's own error text.
                if (inputResult.HasError)
                {
                    return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                        inputResult.ErrorObject);
                }
                // Protection and VFC results go into the same dictionary that later receives the
                // controller outputs, so the final result holds all of them together.
                InitializeProtectionSettings(device, parameterOffset, inputResult.ResultObject, missingParameterDescriptionsVfcCommon);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListProtectionSettings, parameterOffset));
            }

            // VFC runs after protection, so its outputs follow the protection outputs in the
            // shared list.
            if ((initializationFlags & InitializationFlags.VfcSettings) != 0)
            {
                IResult<Dictionary<IndexId, IParameterValue>> inputResult =
                    SetInputValuesVfcSettings(inputParameterValueList, parameterOffset);
                if (inputResult.HasError)
                {
                    return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                        inputResult.ErrorObject);
                }
                // Writes into the same dictionary as the protection values.
                InitializeVfcSettings(device, parameterOffset, inputResult.ResultObject, missingParameterDescriptionsVfcCommon);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(
                    OutputIndexIdListVfcSettings, parameterOffset));
            }

            // Protection and VFC outputs have already been added to
            // outputIndexIdListOfPreviousSteps, so controller steps may take those indices as
            // satisfied even when they are missing from the input list.
            CalculationStructureI900 calculationStructure = GetDataStructureControllerSettingsExtern(device,
                inputParameterValueList, parameterOffset, initializationFlags, out errorMessage,
                outputIndexIdListOfPreviousSteps);
            // An incomplete controller input stops the run before the native library is loaded.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    errorMessage);
            }

            // Tracing is looked up on each call. The XML snapshots are written only while debug
            // output is enabled.
            ITracing tracing = SystemManager.GetTracing(typeof(MotorCommissioningI900));
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // The snapshot before the native call records the inputs exactly as they are
                // passed.
                Export(calculationStructure, "InitializeControllerSettingsInput.xml");
            }
            // The return status is not evaluated; only a non-empty error message stops the
            // processing, so a native failure code that sets no message still leads to output
            // values being written.
            byte executionStatus = InitializeControllerSettingsExtern(ref calculationStructure, initializationFlags, out errorMessage);
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // The snapshot after the call shows what the native calculation wrote into the
                // structure.
                Export(calculationStructure, "InitializeControllerSettingsOutput.xml");
            }
            // Any load, bind or call failure returns an empty dictionary. Protection and VFC
            // values computed earlier are not returned then.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions, errorMessage);
            }

            // Controller outputs use the caller's offset and go into the same dictionary as the
            // protection and VFC values.
            EvaluateDataStructureControllerSettingsExtern(device, parameterOffset, initializationFlags, ref calculationStructure,
                missingParameterDescriptionsVfcCommon);

            // On success the result holds protection, VFC and controller values together.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                (missingParameterDescriptionsVfcCommon);
        }

        /// <summary>
        /// Get the device values of all writable parameters initialized by InitializeControllerSettings.
        /// </summary>
        /// <param name="device">Device from which motor parameters are to be read.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <param name="initializationFlags">Flags specifying what indices should be read.</param>
        /// <returns>Dictionary of the ParameterIds required for controller parameter initialization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersControllerSettingsInitialization(
            IDevice device, int parameterOffset,
            InitializationFlags initializationFlags)
        {
            // Lists the output definitions with the caller's offset, in step order, without
            // removing anything.
            Dictionary<ParameterId, IParameter> parameterList =
                new Dictionary<ParameterId, IParameter>();

            IList<IndexId> indexIdList;
            int errorCounter = 0;

            // Protection outputs are listed first, as in the input method.
            if ((initializationFlags & InitializationFlags.ProtectionSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.VfcSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            // Uses the version-dependent list, so the reported outputs match what
            // GetOutputParameterValuesCurrentController writes.
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListCurrentController(device), parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.IminController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListIminController, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.FieldController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListFieldController, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListFieldWeakController, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListImaxController, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListFlyRestartController, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            if ((initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(
                    OutputIndexIdListSpeedController, parameterOffset);
                errorCounter += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);
            }

            // Partial lists are still returned along with the count.
            if (0 < errorCounter)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }
        #endregion

        #region Estimate Motor Parameters

        /// <summary>
        /// Builds a fresh structure filled with the estimation inputs. errorMessage is null on
        /// success.
        /// </summary>
        private static CalculationStructureI900 GetDataStructureMotorParameterEstimation(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset,
            out string errorMessage)
        {
            CalculationStructureI900 pParamStorage = new CalculationStructureI900();

            errorMessage = SetInputValuesMotorParameterEstimation(inputParameterValueList,
                parameterOffset, ref pParamStorage);

            return pParamStorage;
        }

        /// <summary>
        /// Ten inputs. SetInputValuesMotorParameterEstimation starts its counter at this count, so
        /// adding an entry here requires a matching branch there.
        /// </summary>
        private static List<IndexId> InputIndexIdListMotorParameterEstimation = new List<IndexId>
        {
            new IndexId(11265, 4), //nmN
            new IndexId(11265, 6), //PN
            new IndexId(11265, 7), //Un
            new IndexId(11265, 5), //fN
            new IndexId(24693, 0), // Imot,eff,set
            new IndexId(11265, 3), // Motor.Lss
            new IndexId(11265, 2), // Motor.Rs
            new IndexId(11265, 8), //Cos_phi
            new IndexId(11264, 0), // Control Mode
            new IndexId(11265, 9)  // Insulation Class
        };

        /// <summary>
        /// Thirteen outputs, listed in the same order as GetOutputParameterEstimation writes them.
        /// </summary>
        private static List<IndexId> OutputIndexIdListMotorParameterEstimation = new List<IndexId>
        {
            new IndexId(24694, 0),
            new IndexId(11009, 1),
            new IndexId(11009, 2),
            new IndexId(11596, 1),
            new IndexId(11596, 2),
            new IndexId(11596, 3),
            new IndexId(11266, 1),
            new IndexId(11266, 2),
            new IndexId(11266, 3),
            new IndexId(11267, 1),
            new IndexId(11593, 3),
            new IndexId(11593, 4),
            new IndexId(11593, 2)
        };

        /// <summary>
        /// Scans the whole input list once instead of looking up each index, comparing every entry
        /// against all ten expected ids.
        /// </summary>
        private static string SetInputValuesMotorParameterEstimation(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset,
            ref CalculationStructureI900 pParamStorage)
        {
            // The counter starts at the number of expected inputs and is decremented per match, so
            // it reaches zero only if each expected index appears exactly once; a duplicate entry
            // in the input list can hide a missing one, and a surplus leaves it negative and still
            // reports an error.
            int nErrorCounter = InputIndexIdListMotorParameterEstimation.Count;
            // A conversion failure on any entry aborts the scan and is reported as an error text.
            try
            {
                // Entries that do not match any expected id are ignored and not counted.
                foreach (var param in inputParameterValueList)
                {
                    // Entries without a parameter are skipped silently.
                    if (param.Parameter != null)
                    {
                        // Ids that are not IndexId instances are ignored as well.
                        IndexId indexId = param.Parameter.Id as IndexId;
                        if (null != indexId)
                        {
                            // Offsets are removed before comparing, so inputs may arrive with or
                            // without the axis offset applied.
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 4) // Motor.nN
                            {
                                // Stored as device integers. Convert.ToUInt16 throws above 65535
                                // and ends in the catch.
                                pParamStorage.u16Motornenndrehzahl = Convert.ToUInt16(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 6) // Motor.Pn
                            {
                                pParamStorage.u16Motornennleistung = Convert.ToUInt16(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 7) // Motor.UN
                            {
                                pParamStorage.u16Motornennspannung = Convert.ToUInt16(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 5) // Motor.fN
                            {
                                // Rated frequency is stored in the same field that the controller
                                // steps use.
                                pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(param.DeviceValue, CultureInfo.InvariantCulture); ;
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 24693 && indexId.SubIndex == 0) // Parameter.ImotEffSet
                            {
                                pParamStorage.u32InennMot = Convert.ToUInt32(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 3) // Motor.Lss
                            {
                                pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 2) // Motor.Rs
                            {
                                pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 8) // Motor.cosPhiN
                            {
                                pParamStorage.u16MotornennCosphi = Convert.ToUInt16(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11264 && indexId.SubIndex == 0) // Select.MotCtrl
                            {
                                // The control mode selected in the catalogue mapping is read back
                                // here as a byte.
                                pParamStorage.u8AuswahlRegelung = Convert.ToByte(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 9) // Motor.MotInsuIdx
                            {
                                // The insulation index written by the catalogue mapping, stored as
                                // a 16-bit value.
                                pParamStorage.u16Isolationsklasse = Convert.ToUInt16(param.DeviceValue, CultureInfo.InvariantCulture);
                                nErrorCounter--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for motor parameter estimation: " + ex.Message;
            }

            // A zero counter is the only success condition.
            if (nErrorCounter != 0)
            {
                return "Incomplete input data for motor parameter estimation";
            }

            return null;
        }

        /// <summary>
        /// Same load, bind, call and free sequence as InitializeControllerSettingsExtern, but
        /// binding EstimateMotorParameters, which takes only the structure.
        /// </summary>
        private static byte CallEstimation(ref CalculationStructureI900 paramStorage, out string errorMessage)
        {
            // Returned unchanged on every early failure, as in the controller path.
            byte returnValue = 1;
            errorMessage = null;

            // The library is looked up in the same location as for the controller calculation.
            string defaultDLLPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (defaultDLLPath == null)
            {
                errorMessage = "Error while determining directory for calculation Dll.";
                return returnValue;
            }
            string dllName = Path.Combine(defaultDLLPath, "Device.i900.Calculations.dll");
            if (!File.Exists(dllName))
            {
                errorMessage =
                    String.Format(CultureSettings.Language, "Calculation DLL not found: {0}", dllName);
                return returnValue;
            }

            IntPtr pDll;
            try
            {
                pDll = NativeMethods.LoadLibrary(dllName);
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}\n\n{2}", "Error while loading calculation Dll:", ex.Message, dllName);
                return returnValue;
            }

            if (pDll.ToInt64().Equals(0))
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pDll is 0.", dllName);
                return returnValue;
            }

            IntPtr pFunction;
            try
            {
                // Binds the estimation export of the same library file.
                pFunction = NativeMethods.GetProcAddress(pDll, "EstimateMotorParameters");
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                        "{0}\n{1}\n\n{2}", "Error while getting function pointer in calculation Dll:", ex.Message,
                        dllName);
                return returnValue;
            }

            if (pFunction.ToInt64().Equals(0))
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pFunction is 0.", dllName);
                return returnValue;
            }

            Delegate tempDelegate;
            try
            {
                // Uses the one-argument delegate type declared at the end of this class.
                tempDelegate = Marshal.GetDelegateForFunctionPointer(pFunction,
                    typeof(EstimateMotorParametersFunction));
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while getting delegate for function pointer in calculation Dll.",
                    ex.Message,
                    pDll, pFunction);
                return returnValue;
            }

            // Null when the delegate does not have the requested type.
            EstimateMotorParametersFunction estimateMotorParametersFunction1 =
                tempDelegate as EstimateMotorParametersFunction;

            if (estimateMotorParametersFunction1 == null)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while casting delegate for function in calculation Dll.",
                    "Casting delegate function pointer failed.",
                    pDll, pFunction);
                return returnValue;
            }

            // The native function reads the inputs and writes the estimated values into the same
            // structure.
            try
            {
                //Use the function that was retrieved using GetProcAddress.
                returnValue = estimateMotorParametersFunction1(ref paramStorage);
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "Error while calling function in calculation Dll.", ex.Message);
                return returnValue;
            }

            // The library is unloaded only after a successful call.
            try
            {
                //Unload the library.
                NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                errorMessage =
                    String.Format(CultureSettings.RegionalSettings,
                    "{0}\n{1}", "Error while calling FreeLibrary for calculation Dll.", ex.Message);
                return returnValue;
            }

            // On success errorMessage is null and the native status is returned.
            return returnValue;
        }

        /// <summary>
        /// Thirteen writes, one for each output id, taken from the fields the native estimation
        /// filled.
        /// </summary>
        private static void GetOutputParameterEstimation(IDevice device, int parameterOffset,
            IParameterManager parameterManager,
            ref CalculationStructureI900 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            // Raw device integers are passed, so no scaling applies to any of these values.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 24694, 0, paramStorage.u32MnennMot, result); // Parameter.MrEffSet
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11009, 1, paramStorage.u16Bezugsspannung, result); // VfReference.UsNenn
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11009, 2, paramStorage.u16Bezugsfrequenz, result); // VfReference.fNenn
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11596, 1, paramStorage.u16TFCoil, result); // Parameter.I2t_t1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11596, 2, paramStorage.u16TFLamination, result); // Parameter.I2t_t2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11596, 3, paramStorage.u8InfluenceCoil, result); // Parameter.I2t_kI2t
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11266, 1, paramStorage.u32Rotorwiderstand, result); // Machine.Rr
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11266, 2, paramStorage.u32Hauptinduktivitaet, result); // Machine.Lm
            // The magnetising current comes from a 16-bit field.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11266, 3, paramStorage.u16Magnetisierungsstrom, result); // Machine.Imag
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11267, 1, paramStorage.u32EmkKonstante, result); // Motor.KELL
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11593, 3, paramStorage.u16MotorTempWarnLevel, result); // Parameter.PtcTemp1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11593, 4, paramStorage.u16MotorTempFailLevel, result); // Parameter.PtcTemp2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 11593, 2, paramStorage.u8RespSensorFail, result); // Parameter.PtcResp2
        }

        /// <summary>
        /// Wraps the output writes into a new dictionary that becomes the success result.
        /// </summary>
        private static IDictionary<ParameterId, IResult<object, IParameterValue>>
            EvaluateDataStructureMotorParameterEstimation(IDevice device, int parameterOffset,
            ref CalculationStructureI900 paramStorage)
        {
            // Obtained from SystemManager, the same way as in the controller output path.
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptions =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            GetOutputParameterEstimation(device, parameterOffset, parameterManager,
                ref paramStorage, missingParameterDescriptions);

            // Contains only the estimation outputs.
            return missingParameterDescriptions;
        }
        #endregion

        #region Types to be published externally

        /// <summary>
        /// Get the list of motor control ParameterIds required as an input for controller initialization.
        /// </summary>
        /// <param name="device">Device for which the input parameters are to be returned.</param>
        /// <param name="parameterOffset">Parameter offset to be added.</param>
        /// <returns>Dictionary of the ParameterIds required for controller parameter initialization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMotorParameterEstimation(
            IDevice device, int parameterOffset)
        {
            // Filled with the definitions of the ten estimation inputs.
            Dictionary<ParameterId, IParameter> parameterList = new Dictionary<ParameterId, IParameter>();

            // Applies the caller's offset, whereas the input scan subtracts it again before
            // comparing.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(InputIndexIdListMotorParameterEstimation, parameterOffset);
            int errorCounter = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);

            if (errorCounter != 0)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }

        /// <summary>
        /// Get the values required for controller parameter initialization from the motor description.
        /// </summary>
        /// <param name="device">Device to which motor parameters are to be transferred.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <param name="motorDescription">Motor description to read controller parameters from.</param>
        /// <returns>Dictionary of the output parameter values.</returns>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> EstimateMotorParameters(
            IDevice device,
            int parameterOffset,
            IList<IParameterValue> inputParameterValueList,
            IMotorDescription motorDescription)
        {
            // Set by the input scan and then again by the native call.
            string errorMessage;

            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptions =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Device not specified.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Input parameter value list is not specified");
            }

            // An incomplete or unconvertible input stops the run before the library is loaded.
            CalculationStructureI900 calculationStructure = GetDataStructureMotorParameterEstimation(
                inputParameterValueList, parameterOffset, out errorMessage);
            // Returns an empty dictionary with the input error text.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    errorMessage);
            }

            // Same debug snapshot rule as InitializeControllerSettings, with different file names.
            ITracing tracing = SystemManager.GetTracing(typeof(MotorCommissioningI900));
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // Records the inputs before the native call.
                Export(calculationStructure, "EstimateMotorParametersInput.xml");
            }
            // As in the controller path, the status byte is ignored and only the error message
            // decides whether the results are used.
            byte executionStatus = CallEstimation(ref calculationStructure, out errorMessage);
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // Records the estimated values after the call.
                Export(calculationStructure, "EstimateMotorParametersOutput.xml");
            }
            // A load, bind or call failure returns an empty dictionary with its message.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions, errorMessage);
            }

            // Only the estimation outputs are returned, with no catalogue values mixed in.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>
                (EvaluateDataStructureMotorParameterEstimation(device, parameterOffset, ref calculationStructure));
        }

        /// <summary>
        /// Get the device values of all writable parameters initialized by EstimateMotorParameters.
        /// </summary>
        /// <param name="device">Device from which motor parameters are to be read.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <returns>Dictionary of the ParameterIds required for controller parameter initialization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersMotorParameterEstimation(
            IDevice device, int parameterOffset)
        {
            // Definitions of the thirteen outputs, with the caller's offset.
            Dictionary<ParameterId, IParameter> parameterList =
                new Dictionary<ParameterId, IParameter>();

            // Lists every estimation output regardless of which ones the native calculation
            // actually changed.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(OutputIndexIdListMotorParameterEstimation, parameterOffset);
            int errorCounter = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);

            // Partial lists are returned together with the count.
            if (0 < errorCounter)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }
        #endregion

        #region Initialize monitoring settings

        /// <summary>
        /// Read parameter values required for monitoring settings initialization from device.
        /// </summary>
        /// <param name="inputParameterValueList">Parameter values of input indices to read from the device.</param>
        /// <returns>Result object containing the read ParameterValueList and an error message if applicable.</returns>
        static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesMonitoringSettings(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            // Same counting scheme as the estimation inputs: every expected index must be matched
            // exactly once for the counter to end at zero.
            int nErrorCounter = InputIndexIdListMonitoringSettings.Count;
            // Keys are base ids, unlike the protection and VFC dictionaries, which keep the
            // offset.
            Dictionary<IndexId, IParameterValue> pList =
                new Dictionary<IndexId, IParameterValue>();

            try
            {
                // A single pass over the input list, matching five expected ids.
                foreach (var param in inputParameterValueList)
                {
                    if (param.Parameter != null)
                    {
                        // Only IndexId entries are considered. Any other id type is skipped.
                        IndexId indexId = param.Parameter.Id as IndexId;
                        if (null != indexId)
                        {
                            if (indexId.Index - parameterOffset == 11272 && indexId.SubIndex == 0) // Parameter.ImaxMode/(6079)  ImaxMode
                            {
                                // Keys are stored without the offset so that
                                // InitializeMonitoringSettingsIntern can look them up by base
                                // index; a duplicate input index makes Add throw, which the catch
                                // turns into an error result.
                                pList.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), param);
                                nErrorCounter--;
                            }
                            // Rated speed, used for the computed maximum speed.
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 4) // Motor.nN
                            {
                                pList.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), param);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 24691 && indexId.SubIndex == 0) // Parameter.ImotMaxSetFactor
                            {
                                pList.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), param);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 11265 && indexId.SubIndex == 9) // Motor.MotInsuIdx
                            {
                                pList.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), param);
                                nErrorCounter--;
                            }
                            if (indexId.Index - parameterOffset == 24693 && indexId.SubIndex == 0) // Parameter.ImotEffSet
                            {
                                pList.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), param);
                                nErrorCounter--;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Error while getting input data for strategy own calculation: " + ex.Message);
            }

            // A missing, duplicated or surplus input makes the counter non-zero.
            if (nErrorCounter != 0)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(pList,
                    "Incomplete input data for strategy own calculation");
            }

            // On success the dictionary holds exactly the five base-id keys.
            return new Result<Dictionary<IndexId, IParameterValue>>(pList);
        }


        /// <summary>
        /// Five inputs, each of which must appear exactly once in the caller's list.
        /// </summary>
        private static List<IndexId> InputIndexIdListMonitoringSettings = new List<IndexId>
        {
            new IndexId(11272, 0),
            new IndexId(11265, 4),
            new IndexId(24691, 0),
            new IndexId(11265, 9),
            new IndexId(24693, 0)
        };

        /// <summary>
        /// The six outputs that InitializeMonitoringSettingsIntern may write. The first four depend
        /// on the inputs, and the last two are fixed.
        /// </summary>
        private static List<IndexId> OutputIndexIdListMonitoringSettings = new List<IndexId>
        {
            new IndexId(11588, 1),
            new IndexId(11590, 1),
            new IndexId(11593, 4),
            new IndexId(11593, 3),
            new IndexId(11600, 1),
            new IndexId(11600, 2)
        };

        /// <summary>
        /// Writes speed and current limits, the temperature thresholds and two fixed values. The
        /// result starts empty and only gains entries for writes actually performed.
        /// </summary>
        private static IDictionary<ParameterId, IResult<object, IParameterValue>>
            InitializeMonitoringSettingsIntern(IDevice device, int parameterOffset, IIndexParameterManager parameterManager,
            Dictionary<IndexId, IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            // Returned as the success result by InitializeMonitoringSettings.
            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptions =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            IndexId id;

            // ImaxMode gates both the speed limit and the current limit.
            id = new IndexId(11272, 0); // Parameter.ImaxMode/(6079)  ImaxMode
            if (inputParameterValueList.ContainsKey(id))
            {
                // Its formatted device text, not its value, decides whether catalogue data is
                // used.
                IParameterValue valueImaxMode = inputParameterValueList[id];
                // The two flags are tracked separately, so a description with nmax but no Imax
                // still gets a computed Imax.
                bool bValuesSetFromMotorData = false;
                bool bImaxInputSetFromMotorData = false;

                // Read nmax and Imax from motor data, if required
                if (valueImaxMode.GetFormattedDeviceValueText(NumberFormat.Source).Equals("1")
                    && motorDescription != null
                    && motorDescription.LxdMotor != null
                    && motorDescription.LxdMotor.MotorIdentity != null
                    && motorDescription.LxdMotor.MotorDataSet != null)
                {
                    // Only the "Allgemeine Daten" partition is read here.
                    DorsaVo.LXDMDSPartition partition = motorDescription.LxdMotor.MotorDataSet.GetPartition("Allgemeine Daten");
                    if (partition != null)
                    {
                        var item = partition.GetItem("nmax");
                        if (item != null)
                        {
                            // Same unscaled write as in the catalogue mapping.
                            AddValueStringToResultList(device, parameterOffset, parameterManager, 11588, 1, item.Value, 1.0,
                                missingParameterDescriptions); // Parameter.nEffMaxInput
                            // Set only when the nmax item exists.
                            bValuesSetFromMotorData = true;
                        }
                        // Imax is looked up independently of nmax.
                        item = partition.GetItem("Imax");
                        if (item != null)
                        {
                            AddValueStringToResultList(device, parameterOffset, parameterManager, 11590, 1, item.Value, 1.0,
                                missingParameterDescriptions); // Parameter.ImaxInput
                            bImaxInputSetFromMotorData = true;
                        }
                    }
                }

                // If not read from motor description, Calculate nmax = nN * 2, limited to 8000.0
                if (!bValuesSetFromMotorData)
                {
                    // Keys here are base indices without the offset, matching how
                    // SetInputValuesMonitoringSettings stored them.
                    IndexId indexId = new IndexId(11265, 4); // Motor.nN

                    // The check uses a base key, matching how SetInputValuesMonitoringSettings
                    // stored the inputs.
                    if (inputParameterValueList.ContainsKey(indexId))
                    {
                        IParameterValue paramValue = inputParameterValueList[indexId];

                        // A null entry skips the computed limit.
                        if (paramValue != null)
                        {
                            double valueMotorRatedSpeed
                                = Convert.ToDouble(paramValue.Value, CultureInfo.InvariantCulture);
                            // Example: a rated speed of 3000 gives 6000; 4500 would give 9000,
                            // limited to 8000.
                            double nMax = Math.Min(2.0 * valueMotorRatedSpeed, 8000.0);
                            // Written as an invariant string with scaling 1.0.
                            AddValueStringToResultList(device, parameterOffset, parameterManager, 11588, 1, nMax.ToString(CultureInfo.InvariantCulture), 1.0,
                                missingParameterDescriptions); // Parameter.nEffMaxInput
                        }
                    }
                }
                // Taken when the mode is not "1", when the description is missing, or when it has
                // no Imax item.
                if (!bImaxInputSetFromMotorData)
                {
                    // Base keys, matching the dictionary built by
                    // SetInputValuesMonitoringSettings.
                    IndexId indexIdi900ImaxSetFactor = new IndexId(24691, 0); // Parameter.ImotMaxSetFactor
                    IndexId indexIdi900ImotEffSet = new IndexId(24693, 0); // Parameter.ImotEffSet
                    // Both values are needed. Without either, no ImaxInput is written.
                    if (inputParameterValueList.ContainsKey(indexIdi900ImaxSetFactor)
                        && inputParameterValueList.ContainsKey(indexIdi900ImotEffSet))
                    {
                        // Factor IMaxEffSet (in datatype default IDEA6003) = 4 * MaxSetFactor * IMotEffSet
                        double maxFactorIMaxInput = Convert.ToDouble(
                            inputParameterValueList[indexIdi900ImaxSetFactor].Value, CultureInfo.InvariantCulture);
                        // Dividing by this factor undoes the scaling used when the factor was
                        // written.
                        double maxFactorFactor = Get6073Factor(device, parameterOffset, parameterManager);
                        double motorCurrent = Convert.ToDouble(
                            inputParameterValueList[indexIdi900ImotEffSet].Value, CultureInfo.InvariantCulture);

                        // The set factor is divided by the device factor first. Example: a raw
                        // value of 150 with factor 100 gives 1.5, and with 10 A that is 4 * 1.5 *
                        // 10 = 60.
                        double multiplier = 4 * (maxFactorIMaxInput / maxFactorFactor) * motorCurrent;
                        // Written unscaled as an invariant string, for example "60".
                        AddValueStringToResultList(device, parameterOffset, parameterManager, 11590, 1, multiplier.ToString(CultureInfo.InvariantCulture), 1.0,
                            missingParameterDescriptions); // Parameter.ImaxInput
                    }
                }
            }

            // The insulation index decides both temperature thresholds.
            id = new IndexId(11265, 9); // Motor.MotInsuIdx
            if (inputParameterValueList.ContainsKey(id))
            {
                // Converted with the invariant culture. The index selects the failure level below.
                int insulationIndex
                    = Convert.ToInt32(inputParameterValueList[id].Value, CultureInfo.InvariantCulture);
                int tempWarn;
                switch (insulationIndex)
                {
                    // Index 6 gives 200 here, higher than the temperature the catalogue mapping
                    // writes for the same index.
                    case 0:
                        tempWarn = 90;
                        break;
                    case 1:
                        tempWarn = 105;
                        break;
                    case 2:
                        tempWarn = 120;
                        break;
                    case 3:
                        tempWarn = 130;
                        break;
                    case 4:
                        tempWarn = 155;
                        break;
                    case 5:
                        tempWarn = 180;
                        break;
                    case 6:
                        tempWarn = 200;
                        break;

                    // Unknown indices fall back to the lowest class, 90 degrees.
                    default:
                        tempWarn = 90;
                        break;
                }
                // The warning level is always 10 degrees below the failure level, so index 3 gives
                // 130 and 120.
                int tempInfo = tempWarn - 10;
                // The failure level goes to subindex 4 and the warning level to subindex 3.
                AddValueStringToResultList(device, parameterOffset, parameterManager, 11593, 4, tempWarn.ToString(CultureInfo.InvariantCulture), 1.0,
                    missingParameterDescriptions); // Parameter.PtcTemp2
                AddValueStringToResultList(device, parameterOffset, parameterManager, 11593, 3, tempInfo.ToString(CultureInfo.InvariantCulture), 1.0,
                    missingParameterDescriptions); // Parameter.PtcTemp1
            }

            // These two thresholds are always written with fixed values, whatever the inputs.
            AddValueStringToResultList(device, parameterOffset, parameterManager, 11600, 1, "0", 1.0,
                missingParameterDescriptions); // Parameter.nAbsThresh
            // nAbsThresh and nAbsTime are written on every call.
            AddValueStringToResultList(device, parameterOffset, parameterManager, 11600, 2, "105", 1.0,
                missingParameterDescriptions); // Parameter.nAbsTime

            // Entries for ImaxMode-dependent and insulation-dependent writes are present only when
            // their inputs were found.
            return missingParameterDescriptions;
        }

        /// <summary>
        /// Get the device values required for monitoring settings calculation from the device.
        /// </summary>
        /// <param name="device">Device from which monitoring parameter values are to be read.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <returns>Dictionary of the ParameterIds required for monitoring settings initialization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMonitoringSettingsInitialization(
            IDevice device, int parameterOffset)
        {
            // Definitions of the five monitoring inputs.
            Dictionary<ParameterId, IParameter> parameterList =
                new Dictionary<ParameterId, IParameter>();

            // Applies the caller's offset. SetInputValuesMonitoringSettings subtracts it again
            // when matching.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(InputIndexIdListMonitoringSettings, parameterOffset);
            int errorCounter = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);

            if (errorCounter != 0)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }

        /// <summary>
        /// Write the values required for monitoring settings initialization to device and initialize monitoring.
        /// </summary>
        /// <param name="device">Device to which values are to be written.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <returns>Dictionary of the output parameter values.</returns>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> InitializeMonitoringSettings(
            IDevice device,
            int parameterOffset,
            IList<IParameterValue> inputParameterValueList,
            IMotorDescription motorDescription)
        {
            // Returned, empty, only on errors.
            Dictionary<ParameterId, IResult<object, IParameterValue>> missingParameterDescriptions =
                new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Device not specified.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    "Input parameter value list is not specified");
            }

            // Checks that all five inputs appear exactly once before anything is computed.
            IResult<Dictionary<IndexId, IParameterValue>> inputCheckResult =
                SetInputValuesMonitoringSettings(inputParameterValueList, parameterOffset);
            // Returns an empty dictionary on any input problem.
            if (inputCheckResult.HasError)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(missingParameterDescriptions,
                    inputCheckResult.ErrorObject);
            }

            // motorDescription may be null here. The intern method then falls back to the computed
            // limits.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(
                InitializeMonitoringSettingsIntern(device, parameterOffset, ParameterManager, inputCheckResult.ResultObject, motorDescription));
        }

        /// <summary>
        /// Get the device values all writable parameters initialized by InitializeMonitoringSettings from the device.
        /// </summary>
        /// <param name="device">Device from which monitoring parameters are to be read.</param>
        /// <param name="parameterOffset">Parameter offset to be added when writing to the device.</param>
        /// <returns>Dictionary of the ParameterIds required for monitoring settings initialization
        /// and an error message in case of an error.</returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersMonitoringSettingsInitialization(
            IDevice device, int parameterOffset)
        {
            // Definitions of the six monitoring outputs.
            Dictionary<ParameterId, IParameter> parameterList =
                new Dictionary<ParameterId, IParameter>();

            // Lists all six outputs, including the two that are always written.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(OutputIndexIdListMonitoringSettings, parameterOffset);
            int errorCounter = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterList);

            if (0 < errorCounter)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterList, errorCounter + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(parameterList);
        }
        #endregion Initialize monitoring settings

        /// <summary>
        /// Writes all fields of the structure, sorted by name, as Item elements; it runs only when
        /// debug tracing is enabled and overwrites an existing file of the same name.
        /// </summary>
        static void Export(CalculationStructureI900 calculationStructure, string fileName)
        {
            // A new document per call. Nothing from earlier exports is kept.
            XmlDocument xmlDocument = new XmlDocument();

            // The single root element holds one Item per field.
            XmlElement xmlRootNode = xmlDocument.CreateElement("CalculationStructure");
            xmlDocument.AppendChild(xmlRootNode);

            // Only non-public instance fields are exported; public fields of the structure are not
            // included.
            FieldInfo[] fieldInfoArray = calculationStructure.GetType().GetFields(
                       BindingFlags.NonPublic | BindingFlags.Instance);
            // Sorting by field name gives a stable item order, so input and output snapshots can
            // be compared side by side.
            SortedDictionary<string, FieldInfo> fieldInfoDictionary = new SortedDictionary<string, FieldInfo>();
            foreach (FieldInfo fieldInfo in fieldInfoArray)
            {
                fieldInfoDictionary.Add(fieldInfo.Name, fieldInfo);
            }

            // Each field becomes one element with Name, Type and Value attributes.
            foreach (FieldInfo fieldInfo in fieldInfoDictionary.Values)
            {
                XmlElement xmlNodeParameter = xmlDocument.CreateElement("Item");
                xmlRootNode.AppendChild(xmlNodeParameter);

                // The attribute holds the field's declared name.
                XmlAttribute attribute = xmlDocument.CreateAttribute("Name");
                attribute.Value = fieldInfo.Name;
                xmlNodeParameter.Attributes.Append(attribute);

                // The short type name, for example UInt32.
                XmlAttribute attribute1 = xmlDocument.CreateAttribute("Type");
                attribute1.Value = fieldInfo.FieldType.Name;
                xmlNodeParameter.Attributes.Append(attribute1);

                XmlAttribute attribute2 = xmlDocument.CreateAttribute("Value");
                // The value is written through ToString with no format provider.
                attribute2.Value = (fieldInfo.GetValue(calculationStructure)).ToString();
                xmlNodeParameter.Attributes.Append(attribute2);
            }

            // The file name is fixed at each call site, so every run replaces the previous
            // snapshot.
            xmlDocument.Save(Path.Combine(DebugOutputDirectory, fileName));
        }

        /// <summary>
        /// Creates the folder under the common application data directory on first use.
        /// </summary>
        private static string DebugOutputDirectory
        {
            get
            {
                // Under the common application data folder, which is shared by all users of the
                // machine.
                string debugOutputDirectory
                    = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel");
                // Checked on every access. CreateDirectory runs only when the folder is missing.
                if (!Directory.Exists(debugOutputDirectory))
                {
                    Directory.CreateDirectory(debugOutputDirectory);
                }
                return debugOutputDirectory;
            }
        }

        #region Internal declarations

        /// <summary>
        /// The calling convention and signature must match the native export exactly, or the call
        /// corrupts the stack or the structure.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate byte CalculateControllerValuesFunction(
            ref CalculationStructureI900 paramStorage, int controllerSelection);

        /// <summary>
        /// Takes only the structure. The estimation needs no controller selection, unlike the
        /// controller calculation delegate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate byte EstimateMotorParametersFunction(ref CalculationStructureI900 paramStorage);
        #endregion Internal declarations
    }
}
