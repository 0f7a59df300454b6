/*
 * Maps an imported motor description onto inverter parameters and computes controller,
 * motor-estimation and monitoring settings from drive parameter values. Each public operation
 * comes as a trio: a GetInput… method that resolves the device parameters the operation reads, a
 * GetOutput… method that lists what it will write, and the operation itself, which turns a list of
 * parameter values into a dictionary of per-parameter results. Controller and estimation work
 * share one CalculationStructure: SetInputValues… helpers fill it from device values, a native
 * library loaded from the entry assembly's folder computes into it by reference, and
 * GetOutputParameterValues… helpers copy its fields back out. Controller steps run in a fixed
 * order, and each step's outputs are recorded so that later steps neither request them nor fail
 * when they are absent. Protection, V/f and monitoring values are computed in managed code from
 * engineering values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using DorsaVo;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Commissioning strategy for this inverter series. It maps a motor description onto drive
    /// parameters, runs the controller and motor-estimation calculations in the native calculation
    /// library, and computes monitoring limits in managed code. All parameter indices are relative;
    /// parameterOffset is added to the index before each lookup so that one strategy can serve
    /// several axes or parameter sets.
    /// </summary>
    [StrategyComponent]
    public class MotorCommissioningi700 : MotorCommissioning, Lanrovel.Strategies.Motor.IMotorCommissioning
    {
        /// <summary>
        /// Scale factor for phase values given for a delta connection. Resistances and inductances
        /// are divided by three: a 3 Ω delta phase value is written as 1 Ω.
        /// </summary>
        private const double Div3 = 1d / 3d;
        /// <summary>
        /// Square root of three. It converts the per-phase magnetising current of a delta
        /// connection, for example 2 A × 1.732 ≈ 3.46 A.
        /// </summary>
        private const double Wurzel3 = 1.73205080757d;

        #region IIndexParameterManager ParameterManager property

        /// <summary>
        /// Backing field for ParameterManager. It is only set through the property setter, either
        /// by the container or by SystemManager.InjectServices on the first read. The static
        /// helpers in this class never read it: they either receive a manager as an argument or
        /// fetch an IParameterManager from SystemManager themselves.
        /// </summary>
        private IIndexParameterManager parameterManager;

        /// <summary>
        /// Unity's Dependency attribute marks this property for setter injection, so a container
        /// that builds up the strategy assigns the field before any public method runs. The lazy
        /// injection in the getter covers instances that were created without that step.
        /// </summary>
        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            get
            {
                // Services are injected lazily on first access, so the property is never read
                // before the container has had a chance to fill the field.
                if (null == parameterManager)
                {
                    SystemManager.InjectServices(this);
                }
                // The getter returns the field as it stands after the injection attempt. If
                // injection left it unset, callers receive null unchanged, and the first
                // GetIndexParameter or GetParameterFromIndexIdList call that uses it would then
                // fail.
                return parameterManager;
            }
            set { parameterManager = value; }
        }

        #endregion IIndexParameterManager ParameterManager property

        #region IMotorCommissioning members

        public IResult<bool> DeviceSupportsDesignatedControlMode(IDevice device, IMotorDescription motorDescription)
        {
            // Every control mode is reported as supported for every device and motor description.
            // Neither argument is inspected.
            return new Result<bool>(true, null);
        }

        #region GetInputParametersCommonMotorParameterization() method

        /// <summary>
        /// The relative inputs the common parameterization needs: the motor current limit (2DDF/2)
        /// and the rated current already held by the drive (6075/0). Both are read to derive the
        /// Imax factor.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListCommonMotorParameterization = new List<IndexId>
                                                                                               {
                                                                                                 new IndexId(0x2DDF, 2),
                                                                                                 new IndexId(0x6075, 0)
                                                                                               };

        /// <summary>
        /// Picks the two common-parameterization inputs out of the supplied value list. Keys
        /// include the offset. A missing value is counted but does not stop the search. Any
        /// exception, including a duplicate key from Dictionary.Add, becomes an error result that
        /// still carries the values found so far.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesCommonMotorParameterization(IEnumerable<IParameterValue> inputParameterValueList
                                                                                                              ,
                                                                                                               int parameterOffset
            )
        {
            // Counts required inputs that were not found. Any non-zero count turns the result into
            // an error, but the values that were found are still handed back in the dictionary.
            int inputError = 0;
            // Keys are the offset-applied IndexId values. GetCommonMotorParameterization must
            // therefore build its lookup keys with the same offset when it reads the current limit
            // and the drive's rated current, which it does.
            Dictionary<IndexId, IParameterValue> outputValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                // input data with IndexId
                IndexId indexId = new IndexId(0x2DDF + parameterOffset, 2); // ControlSpeeds: Selection
                // A null return is taken as not present and counted. With offset 0x800, for
                // example, the search is for 0x35DF/2 rather than 0x2DDF/2, so values supplied
                // under the bare index would not match.
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
                // The second lookup runs even when the first one failed, so the error count can
                // reach two. Both are needed later, because the Imax factor compares one against
                // the other.
                indexId = new IndexId(0x6075 + parameterOffset, 0); // Motor.Current.Nominal
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a duplicate key from Dictionary.Add, ends up here. The
                // caller only checks HasError and then forwards ErrorObject, so the partial
                // dictionary carried by this result is not used further in this class.
                return new Result<Dictionary<IndexId, IParameterValue>>(
                    outputValues,
                    "Error while getting input data for common motor parameterization: " + ex.Message);
            }
            // Both values are required. With only one of them found the result is still returned,
            // but as an error, so the caller aborts.
            if (inputError != 0)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(outputValues, "Incomplete input data for common motor parameterization");
            }
            return new Result<Dictionary<IndexId, IParameterValue>>(outputValues);
        }

        /// <summary>
        /// Resolves the device parameters for the common-parameterization inputs. Each index that
        /// cannot be resolved adds one to the error count. The partial dictionary is returned with
        /// the error.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersCommonMotorParameterization(IDevice device,
                                                                                                           int parameterOffset
            )
        {
            // Collects the resolved IParameter objects keyed by ParameterId. Entries that could be
            // resolved stay in it even when others fail, so a caller receives a partial dictionary
            // together with the error text.
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            // Adds the offset to each relative index. With offset 0x800 the two entries become
            // 0x35DF/2 and 0x6875/0, and it is these offset indices that are resolved on the
            // device.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(InputIndexIdListCommonMotorParameterization, parameterOffset);
            // GetParameterFromIndexIdList returns the number of indices it could not resolve and
            // adds the resolved ones to parameterDict. That count is the only information the
            // caller gets about what is missing.
            int errors = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            if (errors != 0)
            {
                // The error text carries only the count, for example "1 errors" when one of the
                // two parameters does not exist on the device. The dictionary still holds the one
                // that was found.
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, null);
        }

        #endregion GetInputParametersCommonMotorParameterization() method

        #region GetCommonMotorParameterization() method

        /// <summary>
        /// Converts the imported motor description into a set of parameter values. Each item that
        /// is present adds an entry to the result list; a missing item is silently skipped. The
        /// order of the entries matters where noted below, because the list is written in sequence.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetCommonMotorParameterization(IDevice device,
                                                                                                                   int parameterOffset,
                                                                                                                   IMotorDescription motorDescription
                                                                                                                   ,
                                                                                                                   IList<IParameterValue>
                                                                                                                     inputParameterValueList)
        {
            // Offsets above 0xFFFF would push the index outside the 16-bit object range, so the
            // call is rejected with an exception rather than an error result.
            if (parameterOffset > 0xFFFF)
            {
                throw new ArgumentOutOfRangeException("parameterOffset");
            }

            // Each AddValueStringToResultList call below adds one entry for a device parameter.
            // This dictionary is returned on success and, still empty, on every early error return
            // up to the first write.
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            if (null == device)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Device not specified.");
            }

            // Every later step reads from the motor data set, so a description without motor
            // identity or data set yields an empty error result instead of partial data.
            if (null == motorDescription.LxdMotor || null == motorDescription.LxdMotor.MotorIdentity || null == motorDescription.LxdMotor.MotorDataSet)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList,
                                                                                              "Incomplete or invalid motor description data.");
            }

            if (null == inputParameterValueList)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Input parameter value list is not specified");
            }

            // The two drive-side inputs are needed for the Imax calculation. They are checked up
            // front, so the description is not applied at all when they are missing.
            IResult<Dictionary<IndexId, IParameterValue>> resultSetInputValues = SetInputValuesCommonMotorParameterization(inputParameterValueList
                                                                                                                         ,
                                                                                                                          parameterOffset);
            if (resultSetInputValues.HasError)
            {
                // The input helper's message is forwarded as the error object. resultList is still
                // empty at this point, so none of the description values are returned when the two
                // drive inputs are incomplete.
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, resultSetInputValues.ErrorObject);
            }

            // All item lookups below read this data set. The partitions fetched later through
            // motorDescription.LxdMotor.MotorDataSet come from the same object, only reached by
            // the longer path.
            var motorDataSet = motorDescription.LxdMotor.MotorDataSet;

            // The partition and item names are the literal keys of the imported description and
            // must match exactly, including the umlauts.
            LXDMDSPartition partitionAllgemein = motorDataSet.GetPartition("Allgemeine Daten");
            // Only the two partitions checked here make the method fail. Every other partition is
            // looked up further down and simply skipped when absent, without any error in the
            // result.
            if (null == partitionAllgemein)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Missing partition \"Allgemeine Daten\" in motor description.");
            }
            LXDMDSPartition partitionZusaetzlicheMotordaten = motorDataSet.GetPartition("Zusätzliche Motordaten");
            if (null == partitionZusaetzlicheMotordaten)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Missing partition \"Zusätzliche Motordaten\" in motor description.");
            }

            // One variable is reused for every item lookup, so each block reassigns it before
            // testing for null. A block that tested without reassigning would see the previous
            // block's item.
            LXDMotorDataItem item;

            // The name goes to 2C01/0A when the device has that parameter. Otherwise it goes to
            // 6408/0. Exactly one of the two is written.
            if (!string.IsNullOrEmpty(motorDescription.MotorName))
            {
                // The probe uses the offset index, and its null result decides the target. The
                // write call itself receives the relative index 0x2C01 together with
                // parameterOffset, as every AddValueStringToResultList call in this method does.
                IIndexParameter motorNameEplParameter = ParameterManager.GetIndexParameter(device, 0x2C01 + parameterOffset, 0x0A); // C11265/10
                if (motorNameEplParameter != null)
                {
                    // The numeric argument before resultList is a scale factor for the value. 1.0
                    // writes it unchanged. Elsewhere in this method the factors 1.5, one third,
                    // √3, 60, 1000, 0.5 and the 6073 factor are used, as the worked examples in
                    // the existing comments show.
                    AddValueStringToResultList(
                        device, parameterOffset, ParameterManager, 0x2C01, 0x0A, motorDescription.MotorName, 1.0, resultList); // C11265/10
                }
                else
                {
                    AddValueStringToResultList(
                        device, parameterOffset, ParameterManager, 0x6408, 0x00, motorDescription.MotorName, 1.0, resultList); // C25608
                }
            }
            // Only these three type strings are mapped to a code. Any other value, including an
            // empty one, falls back to code 1, the same as "Servo-SM".
            item = partitionZusaetzlicheMotordaten.GetItem("Motor Type");
            // Without a "Motor Type" item, 2C00 is left out of the result entirely rather than
            // given the default code. The second lookup of the same item near the end of the
            // method behaves the same way.
            if (item != null)
            {
                string code;
                // only these names have been adopted during import of motor description
                switch (item.Value)
                {
                    case "Servo-SM":
                        {
                            code = "1";
                            break;
                        }
                    case "Servo-ASM":
                        {
                            code = "2";
                            break;
                        }
                    case "ASM":
                        {
                            code = "6";
                            break;
                        }
                    default:
                        {
                            code = "1";
                            break;
                        }
                }
                // 2C00/0 is read back by the current-controller and estimation steps with
                // Convert.ToByte into u8AuswahlRegelung. Every code this switch produces, 1, 2 or
                // 6, fits into that byte.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C00, 0x00, code, 1.0, resultList); // C11264
            }
            item = partitionAllgemein.GetItem("PN");
            if (item != null)
            {
                // 2C01/6 is one of the ten estimation inputs.
                // SetInputValuesMotorParameterEstimation converts its device value to the 16-bit
                // field u16Motornennleistung.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C01, 0x06, item.Value, 1.0, resultList); // C11265/6
            }
            // Rated speed is written as is, and also scaled by 1.5 into 6080 as the speed limit.
            // For example, 3000 rpm gives 4500.
            item = partitionAllgemein.GetItem("nN");
            if (item != null)
            {
                // 2C01/4 feeds several later steps. The Imax controller and estimation read it as
                // a 16-bit device value, protection settings derives 6080 from it, and monitoring
                // falls back to twice this speed for 2D44/1.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C01, 0x04, item.Value, 1.0, resultList); // C11265/4
                // Protection settings writes 6080 with the same 1.5 factor from 2C01/4, so both
                // paths produce the same speed limit for the same rated speed.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x6080, 0x00, item.Value, 1.5, resultList); // C24704
            }
            item = partitionAllgemein.GetItem("IN");
            // Everything in this block depends on the IN item. Without it, 6073, 6075 and 2B04 are
            // all left out of the result, even though the two drive inputs were checked earlier.
            if (item != null)
            {
                // Default Imax factor of 1.5 × rated current. It is only lowered, never raised, by
                // the current limit below.
                double Imax_factor = 1.5; // factor 3/2

                double mot_rated_current = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture); // current [A]
                // The key is present because SetInputValuesCommonMotorParameterization returned
                // without error. Value is used here, not DeviceValue, so the limit is compared in
                // the units shown in the trailing comment.
                double mot_max_rated_current = Convert.ToDouble(resultSetInputValues.ResultObject[new IndexId(0x2DDF + parameterOffset, 2)].Value,
                                                                CultureInfo.InvariantCulture); // C11743/2 Motor current limit [A]
                // This is the rated current the drive holds before the new one is written. It only
                // decides the write order below: with 6 A imported against 8 A held, 6075 is added
                // before 6073; with 10 A against 8 A, 6073 goes first. The imported current is
                // also added to 2B04 with a scale of 0.5, so 8 A becomes 4.
                double max_drive_mot_rated_current = Convert.ToDouble(resultSetInputValues.ResultObject[new IndexId(0x6075 + parameterOffset, 0)].Value,
                                                                      CultureInfo.InvariantCulture); // C24693/0 [A]

                // 0.01A resolution
                double scaling6073 = Get6073Factor(device, parameterOffset, ParameterManager);

                // Guards the division. With a zero or negative limit or rated current, the default
                // factor of 1.5 is kept unchanged.
                if (mot_max_rated_current > 0 && mot_rated_current > 0)
                {                      
                    // Caps the factor so that factor × rated current does not exceed the motor
                    // current limit. With a 10 A limit and 8 A rated current, min(1.5, 1.25) =
                    // 1.25.
                    Imax_factor = Math.Min(Imax_factor, mot_max_rated_current / mot_rated_current);
                    // Truncates down to the device resolution so the written value never rounds
                    // above the limit. With a 10 A limit and 7 A rated current, 1.42857 becomes
                    // 1.42 at scaling 100, and 1.0 at scaling 1.
                    Imax_factor = Math.Truncate(Imax_factor * scaling6073) / scaling6073;
                }

                // write in an order that keeps motor current and Imax consistent
                if( mot_rated_current < max_drive_mot_rated_current){
                    // Change value of motor current:
                    AddValueStringToResultList(
                        device, parameterOffset, ParameterManager, 0x6075, 0x00, mot_rated_current.ToString(CultureInfo.InvariantCulture), 1.0, resultList);
                    // Change value of Imax
                    AddValueStringToResultList(
                        device, parameterOffset, ParameterManager, 0x6073, 0x00, Imax_factor.ToString(CultureInfo.InvariantCulture), scaling6073, resultList);
                }else{
                    // Change value of Imax
                    AddValueStringToResultList(
                        device, parameterOffset, ParameterManager, 0x6073, 0x00, Imax_factor.ToString(CultureInfo.InvariantCulture), scaling6073, resultList);
                    // Change value of motor current:
                    AddValueStringToResultList(
                        device, parameterOffset, ParameterManager, 0x6075, 0x00, mot_rated_current.ToString(CultureInfo.InvariantCulture), 1.0, resultList);
                }
                // Same value to motor rated current parameter
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2B04, 0x00, mot_rated_current.ToString(CultureInfo.InvariantCulture), 0.5, resultList); // C11012
            }
            item = partitionAllgemein.GetItem("fN");
            if (item != null)
            {
                // 2C01/5 is read by the field-weakening, Imax and flying-restart steps, by V/f
                // settings and by estimation. 2B01/2 is one of the values that V/f settings and
                // estimation produce again.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C01, 0x05, item.Value, 1.0, resultList); // C11265/5
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2B01, 0x02, item.Value, 1.0, resultList); // C11009/2
            }
            item = partitionAllgemein.GetItem("UN");
            if (item != null)
            {
                // 2C01/7 is the voltage input of V/f settings and of estimation. 2B01/1 receives
                // the same unscaled value here that V/f settings would later copy from 2C01/7.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C01, 0x07, item.Value, 1.0, resultList); // C11265/7
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2B01, 0x01, item.Value, 1.0, resultList); // C11009/1
            }
            item = partitionAllgemein.GetItem("cos phi");
            if (item != null)
            {
                // 2C01/8 is an input of the Imax controller and of estimation, where it is
                // converted to the 16-bit field u16MotornennCosphi.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C01, 0x08, item.Value, 1.0, resultList); // C11265/8
            }
            // Insulation class letter. It is mapped to the inverter's class enumeration (2C01/9)
            // and to the temperature fault limit (2D49/4) in °C. Unknown letters fall back to
            // class B, that is 3 and 130 °C.
            item = partitionZusaetzlicheMotordaten.GetItem("Iso.Cl.");
            if (item != null)
            {
                // Both strings are assigned in every branch of the switch, including the default,
                // so they are always set before the two writes below.
                string isoclassInvParameter;
                string isoclassTwLimitValue;
                // only these names have been adopted during import of motor description
                switch (item.Value)
                {
                    case "Y":
                        {
                            isoclassInvParameter = "0"; // YI_87_TO_93
                            isoclassTwLimitValue = "90";
                            break;
                        }
                    case "A":
                        {
                            isoclassInvParameter = "1"; // AI_93_TO_114
                            isoclassTwLimitValue = "105";
                            break;
                        }
                    case "E":
                        {
                            isoclassInvParameter = "2"; // EI_109_TO_132
                            isoclassTwLimitValue = "120";
                            break;
                        }
                    case "B":
                        {
                            isoclassInvParameter = "3"; // BI_114_TO_152
                            isoclassTwLimitValue = "130";
                            break;
                        }
                    case "F":
                        {
                            isoclassInvParameter = "4"; // FI_129_TO_175
                            isoclassTwLimitValue = "155";
                            break;
                        }
                    case "H":
                        {
                            isoclassInvParameter = "5"; // HI_152_TO_196
                            isoclassTwLimitValue = "180";
                            break;
                        }
                    // Class G uses the same 180 °C fault limit as class H here.
                    case "G":
                        {
                            isoclassInvParameter = "6"; // G_ABOVE_196
                            isoclassTwLimitValue = "180";
                            break;
                        }
                    default:
                        {
                            isoclassInvParameter = "3"; // BI_114_TO_152
                            isoclassTwLimitValue = "130";
                            break;
                        }
                }
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C01, 0x09, isoclassInvParameter, 1.0, resultList); // C11265/9
                // For codes 0 to 5 these limits match the table in
                // InitializeMonitoringSettingsIntern, which derives 2D49/4 from 2C01/9 again. A
                // later monitoring run therefore leaves these values as they are, except for code
                // 6.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2D49, 0x04, isoclassTwLimitValue, 1.0, resultList); // C11593/4
            }
            // The description's Imax is written to the monitoring limit 2D46/1 here and copied to
            // 2C05 further down.
            item = partitionAllgemein.GetItem("Imax");
            if (item != null)
            {
                // Only the item from "Allgemeine Daten" is used.
                // InitializeMonitoringSettingsIntern writes the same item to 2D46/1 again when
                // 2C08 is 1, so both paths agree.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2D46, 0x01, item.Value, 1.0, resultList); // C11590/1
            }
            item = partitionAllgemein.GetItem("nmax");
            if (item != null)
            {
                // InitializeMonitoringSettingsIntern writes this item to 2D44/1 as well. Without
                // it, that method computes twice the rated speed, capped at 8000.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2D44, 0x01, item.Value, 1.0, resultList); // C11588/1
            }
            item = partitionAllgemein.GetItem("J");
            if (item != null)
            {
                // 2910/1 is the inertia input of the speed controller, where it is read as
                // u32InertiaMotor. Load inertia and coupling, 2910/2 and 2910/3, are not set from
                // the description and must come from the device.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2910, 0x01, item.Value, 1.0, resultList); // C10512/1
            }

            item = partitionZusaetzlicheMotordaten.GetItem("MN");
            if (item != null)
            {
                // Estimation also produces 6076 from u32MnennMot, so a later estimation run yields
                // its own value for the same parameter.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x6076, 0x00, item.Value, 1.0, resultList); // C24694
            }

            item = partitionZusaetzlicheMotordaten.GetItem("KELL,20°C");
            if (item != null)
            {
                // 2C03/1 is likewise among the estimation outputs, filled from u32EmkKonstante.
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C03, 0x01, item.Value, 1.0, resultList); // C11267/1
            }
            item = partitionZusaetzlicheMotordaten.GetItem("TCBr");
            if (item != null)
            {
                // Temperature coefficient scaling. Only when the device unit is %/1000°C and the
                // description unit is %/°C is the value multiplied by 1000, so 0.04 %/°C is
                // written as 40. For any other unit pair the value is passed through.
                double scaling = 1.0;
                // Unlike the other lookups, this one ignores parameterOffset and checks the unit
                // on the base index only.
                IIndexParameter tcBrParameter = ParameterManager.GetIndexParameter(device, 0x2C03, 0x03); // C11267/3
                // All five conditions must hold. The unit strings are compared ordinally and
                // case-sensitively, so a device unit written as "%/1000°c" or a description unit
                // of "%/K" keeps the scale at 1.
                if (null != tcBrParameter && !string.IsNullOrEmpty(tcBrParameter.Unit) && !string.IsNullOrEmpty(item.Unit) && tcBrParameter.Unit.Equals("%/1000°C") && item.Unit.Equals("%/°C"))
                {
                    scaling = 1000d;
                }
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2C03, 0x03, item.Value, scaling, resultList); // C11267/3
            }

            // Connection type, upper-cased so that the STERN test is case-insensitive. Without it,
            // the whole equivalent-circuit block is skipped.
            string schaltung = null;
            item = partitionAllgemein.GetItem("Schaltung");
            if (item != null)
            {
                schaltung = item.Value.ToUpperInvariant();
            }

            // This partition is optional. When it is absent, or when no Schaltung item was found,
            // none of the five equivalent-circuit values are written.
            LXDMDSPartition partitionSimpleEquivalentCircuit = motorDescription.LxdMotor.MotorDataSet.GetPartition("Einsträngiges Ersatzschaltbild");
            // Equivalent-circuit values are only written when the connection type is known.
            // Anything other than STERN is treated as delta and rescaled.
            if (null != partitionSimpleEquivalentCircuit && !string.IsNullOrEmpty(schaltung))
            {
                // Each item in this block is handled on its own. A description with only some of
                // the five values writes only those, and the others keep their device values.
                item = partitionSimpleEquivalentCircuit.GetItem("Rs (Strang)");
                if (item != null)
                {
                    // Star values are already phase values. Delta values are divided by three.
                    if (schaltung.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C01, 0x02, item.Value, 1.0, resultList); // C11265/2
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C01, 0x02, item.Value, Div3, resultList); // C11265/2
                    }
                }
                // R2' goes to 2C02/1, which the field and field-weakening steps read as
                // u32Rotorwiderstand and which estimation also produces.
                item = partitionSimpleEquivalentCircuit.GetItem("R2' (Strang)");
                if (item != null)
                {
                    if (schaltung.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C02, 0x01, item.Value, 1.0, resultList); // C11266:1
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C02, 0x01, item.Value, Div3, resultList); // C11266:1
                    }
                }
                // Lh goes to 2C02/2. The current-controller step skips this index under the
                // Standstill flag, and estimation also produces it.
                item = partitionSimpleEquivalentCircuit.GetItem("Lh");
                if (item != null)
                {
                    if (schaltung.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C02, 0x02, item.Value, 1.0, resultList); // C11266:2
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C02, 0x02, item.Value, Div3, resultList); // C11266:2
                    }
                }
                // L1s goes to 2C01/3, an input of every controller step except the speed
                // controller and of estimation, read as u32Streuinduktivitaet.
                item = partitionSimpleEquivalentCircuit.GetItem("L1s");
                if (item != null)
                {
                    if (schaltung.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C01, 0x03, item.Value, 1.0, resultList); // C11265:3
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C01, 0x03, item.Value, Div3, resultList); // C11265:3
                    }
                }
                // Magnetisierungsstrom (Strang eff)
                item = partitionSimpleEquivalentCircuit.GetItem("IµN (Strang)");
                if (item != null)
                {
                    // Magnetising current is not divided by three. For delta it is multiplied by
                    // √3, converting the phase value into the line value.
                    if (schaltung.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C02, 0x03, item.Value, 1.0, resultList); // C11266/3
                    }
                    else
                    {
                        // Umrechnung Strangwert in Effektivwert unter Drehstrom
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C02, 0x03, item.Value, Wurzel3, resultList); // C11266/3
                    }
                }
            }

            // I2t parameters
            LXDMDSPartition partitionI2T = motorDescription.LxdMotor.MotorDataSet.GetPartition("Thermischer Motorschutz, I2t");
            // The I²t times are stored in seconds. Values with the unit MIN (any case) are
            // multiplied by 60, so 2 min becomes 120 s. Any other unit is passed through
            // unchanged.
            if (null != partitionI2T)
            {
                item = partitionI2T.GetItem("t1");
                if (null != item)
                {
                    if (!string.IsNullOrEmpty(item.Unit) && item.Unit.ToUpperInvariant().Equals("MIN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4C, 1, item.Value, 60, resultList); // C11596/1 in s
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4C, 1, item.Value, 1.0, resultList); // C11596/1 in s
                    }
                }
                item = partitionI2T.GetItem("t2");
                // t2 holds the parsed number only for the positivity test. The original string is
                // what gets written and scaled, so its format must also suit
                // AddValueStringToResultList.
                double t2;
                // t2 is only written if it parses with the description's number format and is
                // positive. A zero or unreadable t2 leaves the device value untouched, whereas t1
                // is always written.
                if (null != item && double.TryParse(item.Value, NumberStyles.Number, LXD.NUMERICFORMATPROVIDER, out t2) && 0 < t2)
                {
                    // The unit test is the same as for t1. A positive t2 of 1.5 with the unit
                    // "min" is written as 90 seconds.
                    if (!string.IsNullOrEmpty(item.Unit) && item.Unit.ToUpperInvariant().Equals("MIN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4C, 2, item.Value, 60, resultList); // C11596/2 in s
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4C, 2, item.Value, 1.0, resultList); // C11596/2 in s
                    }
                }
                item = partitionI2T.GetItem("Q1e/Qe");
                if (null != item)
                {
                    // The heat factor is passed through without any unit handling.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4C, 0x03, item.Value, 1.0, resultList); // C11596/3 heat factor
                }
            }

            // temperature sensor
            LXDMDSPartition partitionTempSensor = motorDescription.LxdMotor.MotorDataSet.GetPartition("Temperatursensor");
            if (null != partitionTempSensor)
            {
                // The sensor names are matched exactly, including case and the plus signs.
                // "kty84-130" would not match and would write nothing.
                item = partitionTempSensor.GetItem("Sensor");
                if (null != item)
                {
                    string sensortype = null;
                    // Only these sensor names have an enumeration code. An unknown sensor leaves
                    // sensortype null, and nothing is written.
                    switch (item.Value)
                    {
                        case "KTY83-110":
                            sensortype = "0";
                            break;
                        case "KTY83+2xPTC":
                            sensortype = "1";
                            break;
                        case "KTY84-130":
                            sensortype = "2";
                            break;
                        case "PT1000":
                            sensortype = "5";
                            break;
                        case "PT1000+2xPTC":
                            sensortype = "6";
                            break;
                    }
                    if (null != sensortype)
                    {
                        // 2D49/1 is not read by any other step in this class, so an unmatched
                        // sensor only leaves this one parameter unchanged.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D49, 0x01, sensortype, 1.0, resultList); // C11593/1
                    }
                }
            }

            // S1 characteristic (C11597:x)
            LXDMDSPartition partitionConsS1Curve = motorDescription.LxdMotor.MotorDataSet.GetPartition("S1-Kennlinie");
            if (null != partitionConsS1Curve)
            {
                // Four points of the S1 curve fill eight subindices. Point n goes to speed
                // subindex 2n−1 and current subindex 2n, so point 3 uses 5 and 6.
                for (int n = 1; n <= 4; n++)
                {
                    // n
                    string label = String.Format(CultureInfo.InvariantCulture, "n{0}/nn", n);
                    // Labels are built as "n1/nn" to "n4/nn". Each label is looked up
                    // independently, so a point that has only its speed or only its current writes
                    // just one subindex.
                    item = partitionConsS1Curve.GetItem(label);
                    if (null != item)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4D, (n - 1) * 2 + 1, item.Value, 1.0, resultList); // C11597
                    }
                    // I
                    label = String.Format(CultureInfo.InvariantCulture, "I{0}/In", n);
                    item = partitionConsS1Curve.GetItem(label);
                    if (null != item)
                    {
                        // For n = 4 the current ratio goes to subindex 8, the highest one this
                        // loop fills. Subindex 7 takes the matching speed ratio.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2D4D, n * 2, item.Value, 1.0, resultList); // C11597
                    }
                }
            }

            // Lss saturation characteristic (C11268:x)
            LXDMDSPartition partitionLssCurve = motorDescription.LxdMotor.MotorDataSet.GetPartition("Lss-Sättigungskennlinie");
            if (null != partitionLssCurve)
            {
                // Seventeen saturation points L1/Ln…L17/Ln map one-to-one to subindices 1–17.
                // Missing points leave gaps.
                for (int n = 1; n <= 17; n++)
                {
                    // The labels run from "L1/Ln" to "L17/Ln" and are formatted with the invariant
                    // culture, so the label text does not change with the host locale.
                    string label = String.Format(CultureInfo.InvariantCulture, "L{0}/Ln", n);
                    item = partitionLssCurve.GetItem(label);
                    if (null != item)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C04, n, item.Value, 1.0, resultList); // C11268/i
                    }
                }
            }

            // Ipeak (saturation) copied from Imax
            item = partitionAllgemein.GetItem("Imax");
            if (item != null)
            {
                // When Imax is present, 2D46/1 and 2C05 both receive the same unscaled string from
                // the description.
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C05, 0x00, item.Value, 1.0, resultList); // C11269
            }

            // current dependency of Kt factor
            LXDMDSPartition partitionConsKI20 = motorDescription.LxdMotor.MotorDataSet.GetPartition("Stromabhängigkeit Kt-Faktor");
            if (null != partitionConsKI20)
            {
                // Same interleaving as the S1 curve: current ratio at 2n−1, Kt ratio at 2n.
                for (int n = 1; n <= 4; n++)
                {
                    // I/Inrated
                    string label = String.Format(CultureInfo.InvariantCulture, "I{0}/I0", n);
                    item = partitionConsKI20.GetItem(label);
                    if (null != item)
                    {
                        // For n = 1 the current ratio "I1/I0" goes to subindex 1 and "kT1/kT0" to
                        // subindex 2; for n = 4 they go to 7 and 8.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C06, (n - 1) * 2 + 1, item.Value, 1.0, resultList); // C11270
                    }
                    // Kt/Inrated
                    label = String.Format(CultureInfo.InvariantCulture, "kT{0}/kT0", n);
                    item = partitionConsKI20.GetItem(label);
                    if (null != item)
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C06, n * 2, item.Value, 1.0, resultList); // C11270
                    }
                }
            }

            LXDMDSPartition partitionLhCurve = motorDescription.LxdMotor.MotorDataSet.GetPartition("Lh-Sättigungskennlinie");
            if (null != partitionLhCurve)
            {
                // The main-inductance curve uses the same labels as the Lss curve. Only the
                // partition differs, so the two must be looked up in their own partitions.
                for (int n = 1; n <= 17; n++)
                {
                    string label = String.Format(CultureInfo.InvariantCulture, "L{0}/Ln", n);
                    item = partitionLhCurve.GetItem(label);
                    if (null != item)
                    {
                        // The Lh curve goes to 2C07 while the Lss curve went to 2C04, one subindex
                        // per point in both cases.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2C07, n, item.Value, 1.0, resultList); // C11271/i
                    }
                }
            }
            // A second lookup of the same item. It is independent of the code written to 2C00
            // earlier, so both blocks see the same raw type string.
            item = partitionZusaetzlicheMotordaten.GetItem("Motor Type");
            if (item != null)
            {
                // Unlike the type code above, the plain "SM" string is also accepted here. For
                // synchronous types, 2941 is set to 1.
                if (item.Value.Equals("Servo-SM") || item.Value.Equals("SM"))                
                {
                    // 2941 is only ever set to 1 here. For any other motor type it is left out of
                    // the result rather than written as 0, so the device keeps its previous value.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager, 0x2941, 0x00, "1", 1.0, resultList);                 // C10561

                }
            }



            // The result carries no error even when the optional partitions contributed nothing.
            // Only the earlier returns report problems.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList);
        }

        /// <summary>
        /// Returns 100 when the high limit of 6073 lies between 3276 and 3277 (0.01 resolution),
        /// otherwise 1. A missing parameter, a non-linear option or an unparsable limit also gives
        /// 1.
        /// </summary>
        private static double Get6073Factor(IDevice device, int parameterOffset, IIndexParameterManager parameterManager)
        {
            // Starts at 1 and stays there unless the parameter, its linear option, its high limit
            // and the parse all succeed.
            double scalingC24691 = 1d;
            // Check scaling of 6073
            IIndexParameter c24691 = parameterManager.GetIndexParameter(device, 0x6073 + parameterOffset, 0); // 24691
            // The lookup uses the offset index, so each offset is checked against its own 6073
            // definition on the device.
            if(c24691!=null && c24691.Option is ILinearValue && ((ILinearValue)c24691.Option).HighLimit!= null){
                double hi;
                // The limit is formatted and re-parsed with the same provider, so the comparison
                // works for any numeric type the option exposes.
                if(double.TryParse(String.Format(LXD.NUMERICFORMATPROVIDER, "{0}", ((ILinearValue)c24691.Option).HighLimit.Value), NumberStyles.Float, 
                  LXD.NUMERICFORMATPROVIDER,out hi)){
                    // Both bounds are exclusive. A limit of 3276.5 gives 100, while exactly 3276
                    // or exactly 3277 gives 1.
                    if (hi> 3276.0 && hi < 3277)
                    {
                        scalingC24691 = 100d;
                    }
                }


            }
            // Both callers that write 6073 multiply by this factor.
            // InitializeMonitoringSettingsIntern divides the stored 6073 value by it instead.
            return scalingC24691;
        }

        #endregion GetCommonMotorParameterization() method

        #region InitializeControllerSettings() method

        #region step CurrentController

        /// <summary>
        /// Fills the current-controller inputs of the calculation structure. Device (raw) values
        /// are used, not engineering values. An input that is absent is only an error when no
        /// earlier step produces it, because the native calculation computes that value itself
        /// earlier in the same call.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private static string SetInputValuesCurrentController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                              int parameterOffset, 
                                                              ref CalculationStructure pParamStorage, 
                                                              IList<IndexId> outputIndexIdListOfPreviousSteps, InitializationFlags initializationFlags)
        {
            // Counts inputs that are neither supplied nor produced by an earlier step. Only
            // protection and V/f settings can run before this step, and neither produces any of
            // these indices, so in practice every input checked here must be supplied.
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                // Keys carry the offset. This matches both the supplied value ids and the entries
                // in outputIndexIdListOfPreviousSteps, which are also stored with the offset.
                indexId = new IndexId(0x2C01 + parameterOffset, 3); // C11265/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // DeviceValue is converted with the invariant culture into the unsigned 32-bit
                    // field. A negative device value makes Convert.ToUInt32 throw an
                    // OverflowException, which the catch below reports.
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                // With the Standstill flag the main inductance is not an input. The field keeps
                // whatever value it already had in the structure, and that value is not checked.
                if ((initializationFlags & InitializationFlags.Standstill) == 0) // step [Standstill]
                {
                    // This branch only runs without Standstill.
                    // GetCurrentControllerInputIndexIdListFilteredByInitializationFlags drops the
                    // same index from the requested inputs, so the listed and the read inputs stay
                    // aligned.
                    indexId = new IndexId(0x2C02 + parameterOffset, 2); // C11266/2
                    parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                    if (parameterValue != null)
                    {
                        pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                    }
                    else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                    {
                        inputError++;
                    }
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 2); // C11265/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C00 + parameterOffset, 0); // C11264
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // An out-of-range value makes Convert.ToByte or ToUInt32 throw. The catch
                    // below turns this into an error message.
                    pParamStorage.u8AuswahlRegelung = Convert.ToByte(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // The message names the step. GetDataStructureControllerSettingsExtern then skips
                // every later step, so this is the message the caller receives.
                return "Error while setting input data for current controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                // Reported when at least one input was missing without an exception.
                return "Incomplete input data for current controller calculation";
            }
            // Null signals success to GetDataStructureControllerSettingsExtern.
            return null;
        }

        /// <summary>
        /// The current-controller output list depends on the device version. From 1.2 on, the two
        /// hand-mode parameters are added. Without a description service, description or version,
        /// only the base list is used.
        /// </summary>
        private static List<IndexId> OutputIndexIdListCurrentController(IDevice device)
        {
            // Works on a copy, so appending the version-dependent entries never changes the shared
            // static list.
            List<IndexId> result = new List<IndexId>(OutputIndexIdListCurrentControllerInitial);
            // Without the description service the method behaves as for a device older than 1.2,
            // with only the three base outputs.
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return result;
            }
            // A missing description, identity or version also falls back to the base list.
            IDeviceDescription deviceDescription = descriptionManager.GetDescription(device);
            if (deviceDescription == null || deviceDescription.Identity == null || deviceDescription.Identity.Version == null)
            {
                return result;
            }
            // This version check must match the one in GetOutputParameterValuesCurrentController.
            // Otherwise the input filtering and the written outputs disagree.
            if (deviceDescription.Identity.Version >= new Version(1, 2, 0, 0))
            {
                result.AddRange(OutputIndexIdListCurrentControllerAddedBy0102);
            }
            return result;
        }

        #region GetInputParametersCurrentController() method

        /// <summary>
        /// The comments give the data width of each input in the native structure.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListCurrentController = new List<IndexId>
                                                                                  {
                                                                                      new IndexId(0x2C01, 3), // 32
                                                                                      new IndexId(0x2C02, 2), // 32
                                                                                      new IndexId(0x2C01, 2), // 32
                                                                                      new IndexId(0x2C00, 0), // U8
                                                                                  };

        /// <summary>All output parameters for Controller initialization, part 'standard'</summary>
        private static readonly List<IndexId> OutputIndexIdListCurrentControllerInitial = new List<IndexId>
                                                                                          {
                                                                                              new IndexId(0x2942, 1),
                                                                                              new IndexId(0x2942, 2),
                                                                                              new IndexId(0x2943, 0)
                                                                                          };
        private static readonly List<IndexId> OutputIndexIdListCurrentControllerAddedBy0102 = new List<IndexId>
                                                                                               {
                                                                                                   new IndexId(0x2836, 6),
                                                                                                   new IndexId(0x2836, 7)
                                                                                               };

        #endregion GetInputParametersCurrentController() method

        /// <summary>Get output parameter values of current controller calculation.
        /// </summary>
        private static void GetOutputParameterValuesCurrentController(IDevice device, 
                                                                      int parameterOffset, 
                                                                      IParameterManager parameterManager, 
                                                                      ref CalculationStructure paramStorage, 
                                                                      IDictionary
                                                                        <ParameterId, IResult<object, IParameterValue>> result)
        {
            // The native calculation writes its results back into the structure passed by ref.
            // These fields are read from that same structure.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2942, 0x01, paramStorage.u32VpStromregler, result); // C10562/1
            // Each call receives the relative index together with parameterOffset, so the results
            // go to the same offset the inputs came from.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2942, 0x02, paramStorage.u32TnStromregler, result); // C10562/2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2943, 0x00, paramStorage.u16StrSollwFilter, result); // C10563
            // The hand-mode values are only emitted for device versions of 1.2 or newer, mirroring
            // the output index list.
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // A missing service or description skips only the hand-mode values. The three base
            // outputs above are already in the result at this point.
            if (descriptionManager == null)
            {
                return;
            }
            IDeviceDescription deviceDescription = descriptionManager.GetDescription(device);
            if (deviceDescription == null || deviceDescription.Identity == null || deviceDescription.Identity.Version == null)
            {
                return;
            }
            // Same version comparison as in OutputIndexIdListCurrentController.
            if (deviceDescription.Identity.Version >= new Version(1, 2, 0, 0))
            {
                AddDeviceValueToResultList(device,
                                           parameterOffset,
                                           parameterManager,
                                           0x2836,
                                           0x06,
                                           paramStorage.u32CurrCtrlGainHandMode,
                                           result); // C10294/6
                AddDeviceValueToResultList(device,
                                           parameterOffset,
                                           parameterManager,
                                           0x2836,
                                           0x07,
                                           paramStorage.u32CurrCtrlResetTimeHandMode,
                                           result); // C10294/7
            }
        }

        #endregion InitCurrentControllerCalculation() method

        #region Imin current controller

        /// <summary>
        /// Both inputs are also current-controller inputs. No step produces them, so they must be
        /// supplied.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListIminController = new List<IndexId>
                                                                               {
                                                                                   new IndexId(0x2C01, 3),
                                                                                   new IndexId(0x2C01, 2)
                                                                               };

        /// <summary>
        /// Outputs of the Imin step. They are registered as previous-step outputs, but no later
        /// step reads 2B05.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListIminController = new List<IndexId>
                                                                                {
                                                                                    new IndexId(0x2B05, 1),
                                                                                    new IndexId(0x2B05, 2)
                                                                                };

        /// <summary>
        /// Fills the Imin-controller inputs. The same fields may already have been set by the
        /// current-controller step, and this step overwrites them with the same source values.
        /// </summary>
        private static string SetInputValuesIminController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                           int parameterOffset, 
                                                           ref CalculationStructure pParamStorage, 
                                                           IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            // Uses the same counting scheme as the current-controller inputs: a value is an error
            // only when it is missing and not produced by an earlier step.
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                indexId = new IndexId(0x2C01 + parameterOffset, 3); // C11265/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 2); // C11265/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // Stops the step chain; the later controller steps are not evaluated.
                return "Error while setting input data for Imin controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                return "Incomplete input data for Imin controller calculation";
            }
            return null;
        }

        /// <summary>
        /// Runs only after a successful native call, because InitializeControllerSettings returns
        /// before the evaluation on any error.
        /// </summary>
        private static void GetOutputParameterValuesIminController(IDevice device, 
                                                                   int parameterOffset, 
                                                                   IParameterManager parameterManager, 
                                                                   ref CalculationStructure paramStorage, 
                                                                   IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2B05, 0x01, paramStorage.u32IminCtrlVp, result); // C11013/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2B05, 0x02, paramStorage.u32IminCtrlTn, result); // C11013/2
        }

        #endregion Imin current controller

        #region Field current controller

        /// <summary>
        /// 2942/1 and 2942/2 are current-controller outputs. When the current controller runs in
        /// the same call, they are taken from it and not requested as input.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListFieldController = new List<IndexId>
                                                                                {
                                                                                    new IndexId(0x2C02, 2),
                                                                                    new IndexId(0x2C01, 3),
                                                                                    new IndexId(0x2C02, 1),
                                                                                    new IndexId(0x2942, 1),
                                                                                    new IndexId(0x2942, 2),
                                                                                    new IndexId(0x2C01, 2)
                                                                                };

        /// <summary>
        /// Field-controller outputs. No later step reads 29C0, so registering them only keeps later
        /// steps from requesting them.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFieldController = new List<IndexId>
                                                                                 {
                                                                                     new IndexId(0x29C0, 1),
                                                                                     new IndexId(0x29C0, 2)
                                                                                 };

        /// <summary>
        /// When the current controller is not selected, 2942/1 and 2942/2 are not in the
        /// previous-step list and must be supplied like any other input.
        /// </summary>
        private static string SetInputValuesFieldController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                            int parameterOffset, 
                                                            ref CalculationStructure pParamStorage, 
                                                            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            // Same counting scheme as the other controller steps.
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                // 2C02/2 is required here even with Standstill. The filter in the input listing
                // only affects the current-controller step.
                indexId = new IndexId(0x2C02 + parameterOffset, 2); // C11266/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 3); // C11265/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                // 2C02/1 is not produced by any step that runs earlier in this chain.
                indexId = new IndexId(0x2C02 + parameterOffset, 1); // C11266/1
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Rotorwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                // With the current-controller step selected, this index is in
                // outputIndexIdListOfPreviousSteps and a missing value is not counted. The field
                // then keeps whatever the structure already holds.
                indexId = new IndexId(0x2942 + parameterOffset, 1); // C10562/1
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32VpStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2942 + parameterOffset, 2); // C10562/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32TnStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 2); // C11265/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // Reported the same way as the other steps and ends the chain.
                return "Error while setting input data for field controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                return "Incomplete input data for field controller calculation";
            }
            return null;
        }

        /// <summary>
        /// The two field-controller results are copied from the structure after the native call.
        /// </summary>
        private static void GetOutputParameterValuesFieldController(IDevice device, 
                                                                    int parameterOffset, 
                                                                    IParameterManager parameterManager, 
                                                                    ref CalculationStructure paramStorage, 
                                                                    IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x29C0, 0x01, paramStorage.u32VPField, result); // C10688/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x29C0, 0x02, paramStorage.u16TNField, result); // C10688/2
        }

        #endregion Field current controller

        #region FieldWeak controller

        /// <summary>
        /// Also needs 29E3 (the measurement filter time), which no step here produces, so it must
        /// always be supplied.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListFieldWeakController = new List<IndexId>
                                                                                    {
                                                                                        new IndexId(0x29E3, 0),
                                                                                        new IndexId(0x2C02, 2),
                                                                                        new IndexId(0x2C01, 3),
                                                                                        new IndexId(0x2C02, 1),
                                                                                        new IndexId(0x2C01, 5)
                                                                                    };

        /// <summary>
        /// Field-weakening outputs. Like the field-controller outputs, no later step reads them.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFieldWeakController = new List<IndexId>
                                                                                     {
                                                                                         new IndexId(0x29E0, 1),
                                                                                         new IndexId(0x29E0, 2)
                                                                                     };

        /// <summary>
        /// Five inputs. Only 29E3 has no other use in this class.
        /// </summary>
        private static string SetInputValuesFieldWeakController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                                int parameterOffset, 
                                                                ref CalculationStructure pParamStorage, 
                                                                IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                // Converted to 16 bits. A device value above 65535 throws an OverflowException,
                // which the catch below turns into an error message.
                indexId = new IndexId(0x29E3 + parameterOffset, 0); // C10723
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u16TF_MVmeasure = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C02 + parameterOffset, 2); // C11266/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 3); // C11265/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C02 + parameterOffset, 1); // C11266/1
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Rotorwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 5); // C11265/5
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // The Imax and flying-restart steps set u16Motornennfrequenz from the same
                    // index again, so the field ends up with the same value whichever steps run.
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // Ends the chain like the other step errors.
                return "Error while setting input data for field weak controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                return "Incomplete input data for field weak controller calculation";
            }
            return null;
        }

        /// <summary>
        /// The two field-weakening results are copied from the structure after the native call.
        /// </summary>
        private static void GetOutputParameterValuesFieldWeakController(IDevice device, 
                                                                        int parameterOffset, 
                                                                        IParameterManager parameterManager, 
                                                                        ref CalculationStructure paramStorage, 
                                                                        IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x29E0, 0x01, paramStorage.u32VPFieldweak, result); // C10720/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x29E0, 0x02, paramStorage.u32TNFieldweak, result); // C10720/2
        }

        #endregion FieldWeak controller

        #region Imax controller

        /// <summary>
        /// Needs the drive's rated current 6075. When protection settings run first, this comes
        /// from that step's outputs.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListImaxController = new List<IndexId>
                                                                               {
                                                                                   new IndexId(0x2C01, 5),
                                                                                   new IndexId(0x2C01, 4),
                                                                                   new IndexId(0x6075, 0),
                                                                                   new IndexId(0x2C01, 3),
                                                                                   new IndexId(0x2C01, 2),
                                                                                   new IndexId(0x2C01, 8)
                                                                               };

        /// <summary>
        /// Imax-controller outputs in 2B08. No later step reads them.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListImaxController = new List<IndexId>
                                                                                {
                                                                                    new IndexId(0x2B08, 1),
                                                                                    new IndexId(0x2B08, 2)
                                                                                };

        /// <summary>
        /// Each field is filled only when its value is supplied. A value that is missing but listed
        /// as a previous-step output is skipped without an error.
        /// </summary>
        private static string SetInputValuesImaxController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                           int parameterOffset, 
                                                           ref CalculationStructure pParamStorage, 
                                                           IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                indexId = new IndexId(0x2C01 + parameterOffset, 5); // C11265/5
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 4); // C11265/4
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // Converted to 16 bits like the frequency above. The same index is also an
                    // estimation input.
                    pParamStorage.u16Motornenndrehzahl = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x6075 + parameterOffset, 0); // C24693/0
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // The device value of 6075 goes into the 32-bit u32InennMot, the same field
                    // estimation fills from the same index.
                    pParamStorage.u32InennMot = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 3); // C11265/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 8); // C11265/8
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // u16MotornennCosphi comes from 2C01/8, which the common parameterization
                    // writes from the "cos phi" item.
                    pParamStorage.u16MotornennCosphi = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // Ends the chain; the flying-restart and speed steps are skipped.
                return "Error while setting input data for Imax controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                return "Incomplete input data for Imax controller calculation";
            }
            return null;
        }

        /// <summary>
        /// The two Imax-controller results are copied from the structure after the native call.
        /// </summary>
        private static void GetOutputParameterValuesImaxController(IDevice device, 
                                                                   int parameterOffset, 
                                                                   IParameterManager parameterManager, 
                                                                   ref CalculationStructure paramStorage, 
                                                                   IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2B08, 0x01, paramStorage.u32ImaxCtrlVp, result); // C11016/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2B08, 0x02, paramStorage.u32ImaxCtrlTn, result); // C11016/2
        }

        #endregion Imax controller

        #region FlyRestart controller

        private static readonly List<IndexId> InputIndexIdListFlyRestartController = new List<IndexId>
                                                                                     {
                                                                                         new IndexId(0x2C01, 3),
                                                                                         new IndexId(0x2C02, 2),
                                                                                         new IndexId(0x2C01, 2),
                                                                                         new IndexId(0x2C01, 5)
                                                                                     };

        /// <summary>
        /// The only output of the flying-restart step.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFlyRestartController = new List<IndexId>
                                                                                      {
                                                                                          new IndexId(0x2BA3, 0)
                                                                                      };

        /// <summary>
        /// All four inputs are also read by earlier steps, but no step produces them, so they must
        /// be supplied.
        /// </summary>
        private static string SetInputValuesFlyRestartController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                                 int parameterOffset, 
                                                                 ref CalculationStructure pParamStorage, 
                                                                 IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                indexId = new IndexId(0x2C01 + parameterOffset, 3); // C11265/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C02 + parameterOffset, 2); // C11266/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 2); // C11265/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 5); // C11265/5
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for flying restart controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                return "Incomplete input data for flying restart controller calculation";
            }
            return null;
        }

        private static void GetOutputParameterValuesFlyRestartController(IDevice device, 
                                                                         int parameterOffset, 
                                                                         IParameterManager parameterManager, 
                                                                         ref CalculationStructure paramStorage, 
                                                                         IDictionary
                                                                           <ParameterId, IResult<object, IParameterValue>> result)
        {
            // A single 16-bit result from the structure.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2BA3, 0x00, paramStorage.u16FlyingRestartTi, result); // C11171
        }

        #endregion FlyRestart controller

        #region Speed controller

        /// <summary>
        /// Needs the current-controller gain and reset time, plus inertia, load inertia and
        /// coupling from 2910. Only the first two can come from an earlier step.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListSpeedController = new List<IndexId>
                                                                                {
                                                                                    new IndexId(0x2942, 1),
                                                                                    new IndexId(0x2942, 2),
                                                                                    new IndexId(0x2C01, 2),
                                                                                    new IndexId(0x2904, 0),
                                                                                    new IndexId(0x2910, 1),
                                                                                    new IndexId(0x2910, 2),
                                                                                    new IndexId(0x2910, 3)
                                                                                };

        /// <summary>
        /// Three subindices of 2900 plus 2903. Speed is the last step, so these outputs are
        /// registered but never checked by a later step.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListSpeedController = new List<IndexId>
                                                                                 {
                                                                                     new IndexId(0x2900, 1),
                                                                                     new IndexId(0x2900, 2),
                                                                                     new IndexId(0x2900, 3),
                                                                                     new IndexId(0x2903, 0)
                                                                                 };

        /// <summary>
        /// Seven inputs. Only the current-controller gain and reset time can be covered by an
        /// earlier step.
        /// </summary>
        private static string SetInputValuesSpeedController(IEnumerable<IParameterValue> inputParameterValueList, 
                                                            int parameterOffset, 
                                                            ref CalculationStructure pParamStorage, 
                                                            IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int inputError = 0;
            try
            {
                // input data with IndexId
                IndexId indexId;
                IParameterValue parameterValue;
                // When the current-controller step ran first, 2942/1 and 2942/2 are in the
                // previous-step list, so missing values here are not errors.
                indexId = new IndexId(0x2942 + parameterOffset, 1); // C10562/1
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32VpStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2942 + parameterOffset, 2); // C10562/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32TnStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 2); // C11265/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                // 2904 has no producing step and must always be supplied.
                indexId = new IndexId(0x2904 + parameterOffset, 0); // C10500
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u16DrzFilterzeitkonst = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                // The motor inertia is the value the common parameterization writes from the "J"
                // item.
                indexId = new IndexId(0x2910 + parameterOffset, 1); // C10512/1
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32InertiaMotor = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2910 + parameterOffset, 2); // C10512/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    pParamStorage.u32InertiaLoad = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
                indexId = new IndexId(0x2910 + parameterOffset, 3); // C10512/3
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // Coupling is converted to a byte. A device value above 255 throws, and the
                    // catch reports it.
                    pParamStorage.u8Coupling = Convert.ToByte(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, indexId))
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                // Reported like the other step errors.
                return "Error while setting input data for speed controller calculation: " + ex.Message;
            }
            if (inputError != 0)
            {
                return "Incomplete input data for speed controller calculation";
            }
            return null;
        }

        /// <summary>
        /// Unlike the other output helpers, the manager comes before the offset in this signature.
        /// The call in EvaluateDataStructureControllerSettingsExtern passes the arguments in this
        /// order.
        /// </summary>
        private static void GetOutputParameterValuesSpeedController(IDevice device, 
                                                                    IParameterManager parameterManager, 
                                                                    int parameterOffset, 
                                                                    ref CalculationStructure paramStorage, 
                                                                    IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2900, 0x01, paramStorage.u32VpDrehzahlregler, result); // C10496/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2900, 0x02, paramStorage.u16TnDrehzahlregler, result); // C10496/2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2900, 0x03, paramStorage.u16TdDrehzahlregler, result); // C10496/3
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2903, 0x00, paramStorage.u16DrzSollwFilter, result); // C10499
        }

        #endregion Speed controller

        #region VfcSettings

        /// <summary>
        /// Rated voltage and rated frequency, the two values copied to 2B01.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListVfcSettings = new List<IndexId>
                                                                            {
                                                                                new IndexId(0x2C01, 7),
                                                                                new IndexId(0x2C01, 5)
                                                                            };

        /// <summary>
        /// V/f outputs, registered as previous-step outputs before the controller steps run.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListVfcSettings = new List<IndexId>
                                                                             {
                                                                                 new IndexId(0x2B01, 1),
                                                                                 new IndexId(0x2B01, 2)
                                                                             };

        /// <summary>
        /// Unlike the controller inputs, both values are mandatory here. Previous-step outputs are
        /// not considered, so missing data is always an error.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesVfcSettings(IEnumerable<IParameterValue> inputParameterValueList,
                                                                                               int parameterOffset)
        {
            // Counts missing values. Both are needed, and none can come from an earlier step.
            int inputError = 0;
            Dictionary<IndexId, IParameterValue> outputValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                // input data with IndexId
                IndexId indexId = new IndexId(0x2C01 + parameterOffset, 7); // C11265/7
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // Keys carry the offset, which InitializeVfcSettings uses in its ContainsKey
                    // checks.
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
                indexId = new IndexId(0x2C01 + parameterOffset, 5); // C11265/5
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(
                    outputValues,
                    "Error while getting input data for VFC settings initialization: " + ex.Message);
            }
            if (inputError != 0)
            {
                // Returned with the partial dictionary. InitializeControllerSettings forwards only
                // the message.
                return new Result<Dictionary<IndexId, IParameterValue>>(outputValues, "Incomplete input data for VFC settings initialization");
            }
            return new Result<Dictionary<IndexId, IParameterValue>>(outputValues);
        }

        /// <summary>
        /// Copies rated voltage and frequency to the V/f reference point. The value is parsed and
        /// formatted with the invariant culture, which normalises the string before scaling.
        /// </summary>
        private void InitializeVfcSettings(IDevice device,
                                           int parameterOffset,
                                           Dictionary<IndexId, IParameterValue> inputParameterValueList,
                                           IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // After a successful SetInputValuesVfcSettings both keys are present, so these
            // ContainsKey guards always pass on that path.
            IndexId indexId = new IndexId(0x2C01 + parameterOffset, 7); // C11265/7
            if (inputParameterValueList.ContainsKey(indexId))
            {
                // Value is used, not DeviceValue, so the copy is made in engineering units. The
                // round trip through double rewrites a string such as "400.0" as "400" before it
                // is added.
                double ratedVoltage = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2B01, 0x01, ratedVoltage.ToString(CultureInfo.InvariantCulture), 1.0, outputParameterValueList); // C11009/1
            }
            indexId = new IndexId(0x2C01 + parameterOffset, 5); // C11265/5
            if (inputParameterValueList.ContainsKey(indexId))
            {
                // Same normalisation for the frequency, which goes to 2B01/2.
                double ratedFrequency = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
                AddValueStringToResultList(
                    device, parameterOffset, ParameterManager, 0x2B01, 0x02, ratedFrequency.ToString(CultureInfo.InvariantCulture), 1.0, outputParameterValueList); // C11009/2
            }
        }

        #endregion VfcSettings

        #region ProtectionSettings

        /// <summary>
        /// Rated speed, motor current limit and the drive's rated current: the same inputs the
        /// common parameterization uses for its 6080 and 6073 values.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListProtectionSettings = new List<IndexId>
                                                                                   {
                                                                                       new IndexId(0x2C01, 4),
                                                                                       new IndexId(0x2DDF, 2),
                                                                                       new IndexId(0x6075, 0)
                                                                                   };

        /// <summary>
        /// These two are registered as previous-step outputs before the controller steps run.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListProtectionSettings = new List<IndexId>
                                                                                    {
                                                                                        new IndexId(0x6080, 0),
                                                                                        new IndexId(0x6073, 0)
                                                                                    };

        /// <summary>
        /// All three inputs are mandatory. Keys include the offset, matching how
        /// InitializeProtectionSettings looks them up.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesProtectionSettings(IEnumerable<IParameterValue> inputParameterValueList,
                                                                                                      int parameterOffset)
        {
            // All three values are needed. None can come from an earlier step, because protection
            // runs first.
            int inputError = 0;
            Dictionary<IndexId, IParameterValue> outputValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                // input data with IndexId
                IndexId indexId = new IndexId(0x2C01 + parameterOffset, 4); // C11265/4
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    // Keys carry the offset, matching the lookups in InitializeProtectionSettings.
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
                indexId = new IndexId(0x2DDF + parameterOffset, 2); // C11743/2
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
                indexId = new IndexId(0x6075 + parameterOffset, 0); // C24693
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, indexId);
                if (parameterValue != null)
                {
                    outputValues.Add(indexId, parameterValue);
                }
                else
                {
                    inputError++;
                }
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(
                    outputValues,
                    "Error while getting input data for protection settings initialization: " + ex.Message);
            }
            if (inputError != 0)
            {
                // Returned with the partial dictionary. InitializeControllerSettings forwards only
                // the message and returns an empty result.
                return new Result<Dictionary<IndexId, IParameterValue>>(outputValues, "Incomplete input data for protection settings initialization");
            }
            return new Result<Dictionary<IndexId, IParameterValue>>(outputValues);
        }

        /// <summary>
        /// Same Imax derivation as in GetCommonMotorParameterization, but without the write
        /// ordering against 6075, because 6075 is only read here.
        /// </summary>
        private void InitializeProtectionSettings(IDevice device,
                                                  int parameterOffset,
                                                  Dictionary<IndexId, IParameterValue> inputParameterValueList,
                                                  IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // The indexer throws if a key is missing. SetInputValuesProtectionSettings guarantees
            // all three keys before this is called.
            IndexId indexId = new IndexId(0x2C01 + parameterOffset, 4); // C11265/4
            double ratedSpeed = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
            // The speed limit is 1.5 × rated speed, for example 2000 rpm → 3000.
            AddValueStringToResultList(
                device, parameterOffset, ParameterManager, 0x6080, 0x00, ratedSpeed.ToString(CultureInfo.InvariantCulture), 1.5, outputParameterValueList); // C24704
            // Default factor. It is lowered only when both currents are positive, never raised.
            double imaxFactor = 1.5;
            indexId = new IndexId(0x2DDF + parameterOffset, 2); // C11743/2
            double motorCurrentLimit = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
            indexId = new IndexId(0x6075 + parameterOffset, 0); // C24693
            double ratedCurrent = Convert.ToDouble(inputParameterValueList[indexId].Value, CultureInfo.InvariantCulture);
            // Either 100 or 1, depending on the high limit of the offset 6073 parameter.
            double scaling6073 = Get6073Factor(device, parameterOffset, ParameterManager);
            if (motorCurrentLimit > 0 && ratedCurrent > 0)
            {
                // With a 10 A limit and 8 A rated current the factor becomes 1.25. It is written
                // as 125 at scaling 100 and as 1 at scaling 1.
                imaxFactor = Math.Min(imaxFactor, motorCurrentLimit / ratedCurrent);
                // Same truncation as above: a 1.42857 ratio becomes 1.42 at scaling 100, and 1 at
                // scaling 1.
                imaxFactor = Math.Truncate(imaxFactor * scaling6073) / scaling6073;
            }
            // 6073 is written in every case. It is 1.5 when either current is zero or negative,
            // scaled by the same factor.
            AddValueStringToResultList(
                device, parameterOffset, ParameterManager, 0x6073, 0x00, imaxFactor.ToString(CultureInfo.InvariantCulture), scaling6073, outputParameterValueList); // C24691
        }

        #endregion ProtectionSettings

        #region call external calculation, where functions are non-member functions

        /// <summary>Provide input data for Controller initialization calculation</summary>
        /// <returns>null, if succeeded, otherwise error message</returns>
        [SuppressMessage("Microsoft.ReliabilityUsage", "CA2000:DisposeObjectsBeforeLosingScope")]
        private static CalculationStructure GetDataStructureControllerSettingsExtern(IDevice device, 
                                                                                     IEnumerable<IParameterValue> inputParameterValueList,
                                                                                     int parameterOffset, 
                                                                                     InitializationFlags initializationFlags, 
                                                                                     out string errorMessage,
                                                                                     List<IndexId> outputIndexIdListOfPreviousSteps)
        {
            // Null means success. Each later step only runs while it is still null, so the first
            // failing step's message is what the caller gets.
            errorMessage = null;
            // create calculation structure
            CalculationStructure paramStorage = new CalculationStructure();
            // The current controller goes first, because the Imin, field and speed steps reuse its
            // outputs.
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                errorMessage = SetInputValuesCurrentController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps, initializationFlags);
                // The list belongs to the caller and grows in place. A step's outputs are
                // registered even when that step reported an error, but the remaining steps are
                // then skipped anyway.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListCurrentController(device), parameterOffset));
            }
            if (errorMessage == null && (initializationFlags & InitializationFlags.IminController) != 0)
            {
                errorMessage = SetInputValuesIminController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListIminController, parameterOffset));
            }
            if (errorMessage == null && (initializationFlags & InitializationFlags.FieldController) != 0)
            {
                errorMessage = SetInputValuesFieldController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldController, parameterOffset));
            }
            if (errorMessage == null && (initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                errorMessage = SetInputValuesFieldWeakController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldWeakController, parameterOffset));
            }
            if (errorMessage == null && (initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                errorMessage = SetInputValuesImaxController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListImaxController, parameterOffset));
            }
            if (errorMessage == null && (initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                errorMessage = SetInputValuesFlyRestartController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFlyRestartController, parameterOffset));
            }
            if (errorMessage == null && (initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                errorMessage = SetInputValuesSpeedController(
                    inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset));
            }
            // The structure is returned even after an error. InitializeControllerSettings checks
            // errorMessage and does not pass the structure on in that case.
            return paramStorage;
        }

        /// <summary>Initialisation calcualtion for current and speed controller
        /// </summary>
        /// <returns>Error code that shows the execution result</returns>
        private static byte InitializeControllerSettingsExtern(ref CalculationStructure paramStorage, 
                                                               InitializationFlags initializationFlags, 
                                                               out string errorMessage)
        {
            // Pre-Initialise return value with error
            byte result = 1;
            // Null on success. Every failure path below sets it and returns 1.
            errorMessage = null;
            // Throws if there is no entry assembly, for example when hosted from unmanaged code.
            // That exception is not caught here.
            string entryPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (entryPath == null)
            {
                errorMessage = "Error while determining directory for calculation Dll.";
                return result;
            }
            // The library is looked up next to the entry assembly, not next to the assembly that
            // holds this strategy.
            string dllPath = Path.Combine(entryPath, "Device.i700.Calculations.dll");
            // Checking the file first gives a specific message instead of a zero handle from
            // LoadLibrary.
            if (!File.Exists(dllPath))
            {
                errorMessage = String.Format(CultureSettings.Language, "Calculation DLL not found: {0}", dllPath);
                return result;
            }
            IntPtr pDll;
            try
            {
                // An exception here is caught and reported with the path. A zero handle is handled
                // separately below.
                pDll = NativeMethods.LoadLibrary(dllPath);
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}", "Error while loading calculation Dll:", ex.Message, dllPath);
                return result;
            }
            // LoadLibrary reports failure by returning zero, not by throwing, so this check is
            // what actually catches a missing dependency.
            if (pDll.ToInt64().Equals(0))
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pDll is 0.", dllPath);
                return result;
            }
            IntPtr pFunction;
            try
            {
                // The export name must match exactly. A zero pointer is handled below rather than
                // by an exception.
                pFunction = NativeMethods.GetProcAddress(pDll, "CalculateControllerValues");
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(
                    CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}", "Error while getting function pointer in calculation Dll:", ex.Message, dllPath);
                return result;
            }
            if (pFunction.ToInt64().Equals(0))
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pFunction is 0.", dllPath);
                return result;
            }
            // The flags are passed as their int value, so the bit positions of InitializationFlags
            // must agree with what the native function tests.
            var int32InitializationFlags = (int)initializationFlags;
            CalculateControllerValuesFunction functionDelegate;
            try
            {
                // The delegate type carries the Cdecl convention and the by-ref structure
                // signature used for marshalling.
                functionDelegate = Marshal.GetDelegateForFunctionPointer(pFunction, typeof(CalculateControllerValuesFunction)) 
                     as CalculateControllerValuesFunction;
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}", "Error while getting delegate for function pointer in calculation Dll.", ex.Message, pDll, pFunction);
                return result;
            }
            // The as-cast yields null instead of throwing when the returned delegate has a
            // different type.
            if (functionDelegate == null)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}", "Error while casting delegate for function in calculation Dll.", "Casting delegate function pointer failed.", pDll, pFunction);
                return result;
            }
            try
            {
                // The structure is passed by ref. The native function reads the inputs and writes
                // the results into the same memory, so its layout must match the native definition
                // exactly.
                result = functionDelegate(ref paramStorage, int32InitializationFlags);
            }
            catch (Exception ex)
            {
                // The native function's own return value is lost on this path, and the initial 1
                // is returned.
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "Error while calling function in calculation Dll.", ex.Message);
                return result;
            }
            // FreeLibrary is only reached after a successful call. A failure here overwrites
            // errorMessage even though the results are already in the structure, and the caller
            // then discards them.
            try
            {
                // The library is released only after the native call has returned.
                NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "Error while calling FreeLibrary for calculation Dll.", ex.Message);
                return result;
            }
            // Whatever the native function returned. On every error path above the initial 1 is
            // returned instead.
            return result;
        }

        /// <summary>Store calculation results
        /// </summary>
        private static void EvaluateDataStructureControllerSettingsExtern(IDevice device, 
                                                                          int parameterOffset, 
                                                                          InitializationFlags initializationFlags, 
                                                                          ref CalculationStructure paramStorage, 
                                                                          IDictionary
                                                                            <ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // Writes each selected step's results into the output list. The selection uses the
            // same flags and mostly the same order as the input steps, and each step only touches
            // its own indices.
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            // Protection and V/f entries are already in the target list from
            // InitializeControllerSettings, so only controller outputs are added here.
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                GetOutputParameterValuesCurrentController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((initializationFlags & InitializationFlags.IminController) != 0)
            {
                GetOutputParameterValuesIminController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((initializationFlags & InitializationFlags.FieldController) != 0)
            {
                GetOutputParameterValuesFieldController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                GetOutputParameterValuesFieldWeakController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                GetOutputParameterValuesImaxController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                GetOutputParameterValuesFlyRestartController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((initializationFlags & InitializationFlags.SpeedController) != 0)
            {                
                // Offset and manager are passed in swapped order to match that helper's signature.
                GetOutputParameterValuesSpeedController(device, parameterManager, parameterOffset, ref paramStorage, outputParameterValueList);
            }
        }

        #endregion call external calculation, where functions are non-member functions
                #region GetInputParametersControllerSettingsInitialization() method

        /// <summary>
        /// Lists the device parameters the selected steps need as input. Steps run in the same
        /// order as InitializeControllerSettings. Indices produced by an earlier step are removed,
        /// so the user is not asked for values that will be calculated anyway. Changing the order
        /// here without changing it there makes the two disagree.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersControllerSettingsInitialization(IDevice device,
                                                                                                                int parameterOffset,
                                                                                                                InitializationFlags initializationFlags
            )
        {
            // Collects the requested parameters of every selected step in one dictionary.
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            IList<IndexId> indexIdList;
            // treat previous steps: it is not allowed to get input parameters
            // that are output parameters of previus steps
            List<IndexId> outputIndexIdListOfPreviousSteps = new List<IndexId>();
            // Sums the unresolved indices of all selected steps. The error text only gives this
            // total.
            int errors = 0;
            if ((initializationFlags & InitializationFlags.ProtectionSettings) != 0)
            {
                // Protection comes first, so the reduction after this line has nothing to remove
                // yet.
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListProtectionSettings, parameterOffset);
                // do not request input parameters that are output paramters of previous steps
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                // 6080 and 6073 become outputs of a previous step for the remaining steps.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.VfcSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListVfcSettings, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                // 2B01/1 and 2B01/2 are registered after the V/f step, matching
                // InitializeControllerSettings.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                // The Standstill filter runs on the relative indices, before the offset is added.
                // This is why the filter compares against the bare 0x2C02.
                indexIdList = GetCurrentControllerInputIndexIdListFilteredByInitializationFlags(InputIndexIdListCurrentController, initializationFlags);
                indexIdList = GetIndexIdListWithOffset(indexIdList, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                // Uses the same version-dependent list as the calculation, so the hand-mode
                // indices count as produced only on devices that get them.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListCurrentController(device), parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.IminController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListIminController, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListIminController, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.FieldController) != 0)
            {
                // With the current controller selected, the reduction removes 2942/1 and 2942/2
                // from this list. Without it, both are requested.
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListFieldController, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldController, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListFieldWeakController, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldWeakController, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListImaxController, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListImaxController, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListFlyRestartController, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFlyRestartController, parameterOffset));
            }
            if ((initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                // The speed step also loses 2942/1 and 2942/2 from its request when the current
                // controller is selected.
                indexIdList = GetIndexIdListWithOffset(InputIndexIdListSpeedController, parameterOffset);
                indexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(indexIdList, outputIndexIdListOfPreviousSteps);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset));
            }
            if (0 < errors)
            {
                // The partial dictionary is returned with the count as the error text.
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict);
        }

        /// <summary>Parameter 0x2C02/2 shall not be considered as input parameter of current controller calculation
        /// if the standstill step is selected.</summary>
        private static IList<IndexId> GetCurrentControllerInputIndexIdListFilteredByInitializationFlags(IEnumerable<IndexId> indexIdList, InitializationFlags initializationFlags)
        {
            var result = new List<IndexId>();
            foreach (IndexId currentIndexId in indexIdList)
            {
                // Compares the relative index, so it must run before GetIndexIdListWithOffset.
                // With offset 0x800 the entry would read 0x3402/2 and never match.
                if ((initializationFlags & InitializationFlags.Standstill) != 0 && 0x2C02 == currentIndexId.Index && 2 == currentIndexId.SubIndex)
                {
                    // This IndexId 0x2C02/2 shall be removed by the filter.
                }
                else
                {
                    result.Add(currentIndexId);
                }
            }
            // Without Standstill all four entries are returned, as a new list.
            return result;
        }

        #endregion GetInputParametersControllerSettingsInitialization() method

        #region InitializeControllerSettings() method

        /// <summary>
        /// Runs the protection and V/f settings in managed code, then the selected controller steps
        /// in the native library. All results go into one list. Any error returns an empty list, so
        /// partial protection or V/f results are never returned.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> InitializeControllerSettings(IDevice device,
                                                                                                                 int parameterOffset,
                                                                                                                 InitializationFlags
                                                                                                                   initializationFlags,
                                                                                                                 IList<IParameterValue>
                                                                                                                   inputParameterValueList,
                                                                                                                 IMotorDescription
                                                                                                                   motorDescription)
        {
            string errorMessage;
            // Stays empty. Every error return in this method hands back this empty dictionary.
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            if (null == device)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Device not specified.");
            }
            if (null == inputParameterValueList)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Input parameter value list is not specified");
            }

            // treat previous steps: after a step has been calculated, its result cannot be calculated again
            List<IndexId> outputIndexIdListOfPreviousSteps = new List<IndexId>();
            // Results are collected separately and only returned on full success. The empty
            // resultList is what error paths return.
            Dictionary<ParameterId, IResult<object, IParameterValue>> tempResultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            // initialise ProtectionSettings
            if ((initializationFlags & InitializationFlags.ProtectionSettings) != 0)
            {
                // Protection runs before the controllers, and its outputs (6080, 6073) are
                // registered as previous-step outputs.
                IResult<Dictionary<IndexId, IParameterValue>> result = SetInputValuesProtectionSettings(inputParameterValueList, parameterOffset);
                // Protection input errors are caught before anything is computed, so neither V/f
                // nor the controllers are looked at.
                if (result.HasError)
                {
                    return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, result.ErrorObject);
                }
                // Results go to tempResultList and are returned only when every later step
                // succeeds.
                InitializeProtectionSettings(device, parameterOffset, result.ResultObject, tempResultList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset));
            }
            // initialise VfcSettings
            if ((initializationFlags & InitializationFlags.VfcSettings) != 0)
            {
                // V/f inputs are checked only after protection has already been computed into
                // tempResultList.
                IResult<Dictionary<IndexId, IParameterValue>> result = SetInputValuesVfcSettings(inputParameterValueList, parameterOffset);
                if (result.HasError)
                {
                    return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, result.ErrorObject);
                }
                // The copied V/f values are added to the same temporary list.
                InitializeVfcSettings(device, parameterOffset, result.ResultObject, tempResultList);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset));
            }
            // initialise the controllers by the calculation
            CalculationStructure paramStorage = GetDataStructureControllerSettingsExtern(device, inputParameterValueList,
                                                                                         parameterOffset, initializationFlags, out errorMessage,
                                                                                         outputIndexIdListOfPreviousSteps);
            // An input error from any controller step ends the call here, before the native
            // library is loaded.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, errorMessage);
            }
            // debug output
            ITracing tracing = SystemManager.GetTracing(typeof(MotorCommissioningi700));
            // With debug tracing, the structure is dumped to XML before and after the native call.
            // The dump also happens when the call fails.
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // Only with debug tracing enabled. The file name is fixed, so each run replaces
                // the previous input dump.
                Export(paramStorage, "InitializeControllerSettingsInput.xml");
            }
            // The byte result is ignored. Success is judged only by errorMessage being empty.
            InitializeControllerSettingsExtern(ref paramStorage, initializationFlags, out errorMessage);
            // debug output
            if (tracing != null && tracing.IsDebugEnabled)
            {
                Export(paramStorage, "InitializeControllerSettingsOutput.xml");
            }
            // The native call is made for any flag combination, even one with only protection or
            // V/f bits, so those results also depend on the library loading successfully.
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, errorMessage);
            }
            // Adds the controller outputs to the list that already holds the protection and V/f
            // entries.
            EvaluateDataStructureControllerSettingsExtern(device, parameterOffset, initializationFlags, ref paramStorage, tempResultList);
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(tempResultList);
        }

        #endregion InitializeControllerSettings() method

        #region GetOutputParametersControllerSettingsInitialization() method

        /// <summary>
        /// Lists the parameters the selected steps will write. The current-controller list depends
        /// on the device version, as in the calculation itself.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersControllerSettingsInitialization(IDevice device,
                                                                                                                 int parameterOffset,
                                                                                                                 InitializationFlags initializationFlags)
        {
            // Unlike the input listing, outputs are not reduced by earlier steps. Every selected
            // step lists all of its outputs.
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            IList<IndexId> indexIdList;
            int errors = 0;
            if ((initializationFlags & InitializationFlags.ProtectionSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.VfcSettings) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.CurrentController) != 0)
            {
                // Uses the version-dependent list, so devices from 1.2 on also list 2836/6 and
                // 2836/7.
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListCurrentController(device), parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.IminController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListIminController, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.FieldController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListFieldController, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.FieldWeakController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListFieldWeakController, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.ImaxController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListImaxController, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.FlyRestartController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListFlyRestartController, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if ((initializationFlags & InitializationFlags.SpeedController) != 0)
            {
                indexIdList = GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset);
                errors += GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            }
            if (0 < errors)
            {
                // The partial dictionary is returned with the count as the error text.
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict);
        }

        #endregion GetOutputParametersControllerSettingsInitialization() method

        #endregion InitializeControllerSettings() method

        #region call external calculation, where functions are non-member functions

        /// <summary>
        /// Builds the estimation structure. errorMessage is null on success. The structure is
        /// returned either way, with whatever fields were filled.
        /// </summary>
        [SuppressMessage("Microsoft.ReliabilityUsage", "CA2000:DisposeObjectsBeforeLosingScope")]
        private static CalculationStructure GetDataStructureMotorParameterEstimation(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset, out string errorMessage)
        {
            // create calculation structure
            CalculationStructure paramStorage = new CalculationStructure();
            // Input errors are only reported through errorMessage. The structure is returned
            // either way.
            errorMessage = SetInputValuesMotorParameterEstimation(inputParameterValueList, parameterOffset, ref paramStorage);
            return paramStorage;
        }

        /// <summary>
        /// Scans the whole value list once. The counter starts at the number of required inputs and
        /// drops once for every matching entry, so it reaches zero only when the matches equal the
        /// required count. The offset is subtracted before comparing.
        /// </summary>
        private static string SetInputValuesMotorParameterEstimation(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset, ref CalculationStructure pParamStorage)
        {
            // how many input parameter must be available to do calculation
            int inputError = InputIndexIdListMotorParameterEstimation.Count;

            try
            {
                // input data with IndexId
                foreach (IParameterValue currentParameterValue in inputParameterValueList)
                {
                    // Entries without a parameter are skipped without counting.
                    if (currentParameterValue.Parameter == null)
                    {
                        continue;
                    }
                    // Ids that are not IndexId values are skipped in the same way.
                    var indexId = currentParameterValue.Parameter.Id as IndexId;
                    if (null == indexId)
                    {
                        continue;
                    }

                    // The offset is subtracted from the supplied index rather than added to the
                    // reference. With offset 0x800, an entry at 0x3401/4 matches here.
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x04) // C11265/4
                    {
                        // The checks are separate ifs, not else-ifs, but the index pairs are all
                        // distinct, so one entry matches at most once.
                        pParamStorage.u16Motornenndrehzahl = Convert.ToUInt16(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x06) // C11265/6
                    {
                        pParamStorage.u16Motornennleistung = Convert.ToUInt16(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x07) // C11265/7
                    {
                        pParamStorage.u16Motornennspannung = Convert.ToUInt16(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x05) // C11265/5
                    {
                        pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x6075 && indexId.SubIndex == 0) // C24693/0
                    {
                        // 6075 goes into the same 32-bit field the Imax-controller step uses.
                        pParamStorage.u32InennMot = Convert.ToUInt32(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x03) // C11265/3
                    {
                        pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x02) // C11265/2
                    {
                        pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x08) // C11265/8
                    {
                        pParamStorage.u16MotornennCosphi = Convert.ToUInt16(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C00 && indexId.SubIndex == 0x00) // C11264
                    {
                        // A device value above 255 makes Convert.ToByte throw, which the catch
                        // reports.
                        pParamStorage.u8AuswahlRegelung = Convert.ToByte(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x09) // C11265/9
                    {
                        // The insulation-class code written by the common parameterization reaches
                        // the native estimation here.
                        pParamStorage.u16Isolationsklasse = Convert.ToUInt16(currentParameterValue.DeviceValue, CultureInfo.InvariantCulture);
                        inputError--;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any conversion exception in the loop ends up here, including an
                // OverflowException from a narrowing field.
                return "Error while setting input data for motor parameter estimation: " + ex.Message;
            }
            if (inputError != 0)
            {
                // Reported when fewer than ten matches were counted.
                return "Incomplete input data for motor parameter estimation";
            }
            return null;
        }

        /// <summary>
        /// Same loading sequence as InitializeControllerSettingsExtern, but calls
        /// EstimateMotorParameters. The returned byte starts at 1 and is not inspected by the
        /// caller.
        /// </summary>
        [SuppressMessage("Microsoft.ReliabilityUsage", "CA2000:DisposeObjectsBeforeLosingScope")]
        private static byte CallEstimation(ref CalculationStructure paramStorage, out string errorMessage)
        {
            // Pre-Initialise return value with error
            byte result = 1;
            errorMessage = null;
            // Resolves the same library path as the controller calculation.
            string entryPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (entryPath == null)
            {
                errorMessage = "Error while determining directory for calculation Dll.";
                return result;
            }
            string dllPath = Path.Combine(entryPath, "Device.i700.Calculations.dll");
            if (!File.Exists(dllPath))
            {
                errorMessage = String.Format(CultureSettings.Language, "Calculation DLL not found: {0}", dllPath);
                return result;
            }
            IntPtr pDll;
            try
            {
                pDll = NativeMethods.LoadLibrary(dllPath);
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}", "Error while loading calculation Dll:", ex.Message, dllPath);
                return result;
            }
            if (pDll.ToInt64().Equals(0))
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pDll is 0.", dllPath);
                return result;
            }
            IntPtr pFunction;

            try
            {
                // A different export of the same library. Its delegate takes only the structure.
                pFunction = NativeMethods.GetProcAddress(pDll, "EstimateMotorParameters");
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(
                    CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}", "Error while getting function pointer in calculation Dll:", ex.Message, dllPath);
                return result;
            }
            if (pFunction.ToInt64().Equals(0))
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "pFunction is 0.", dllPath);
                return result;
            }
            EstimateMotorParametersFunction functionDelegate;
            try
            {
                functionDelegate = Marshal.GetDelegateForFunctionPointer(pFunction, typeof(EstimateMotorParametersFunction)) as EstimateMotorParametersFunction;
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}", "Error while getting delegate for function pointer in calculation Dll.", ex.Message, pDll, pFunction);
                return result;
            }
            if (functionDelegate == null)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}", "Error while casting delegate for function in calculation Dll.", "Casting delegate function pointer failed.", pDll, pFunction);
                return result;
            }
            try
            {
                // The native function writes the estimation results into the same structure.
                result = functionDelegate(ref paramStorage);
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "Error while calling function in calculation Dll.", ex.Message);
                return result;
            }
            try
            {
                NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                errorMessage = String.Format(CultureSettings.RegionalSettings, "{0}\n{1}", "Error while calling FreeLibrary for calculation Dll.", ex.Message);
                return result;
            }
            // Same return rule as the controller call: the native value on success, otherwise the
            // initial 1.
            return result;
        }

        /// <summary>
        /// Everything the estimation produces. The list must stay in step with
        /// OutputIndexIdListMotorParameterEstimation, because that list is what the user is shown
        /// as going to be overwritten.
        /// </summary>
        private static void GetOutputParameterEstimation(IDevice device, int parameterOffset, IParameterManager parameterManager, 
                                                        ref CalculationStructure paramStorage, 
                                                        IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            // Reads fields written by the estimation. The thirteen entries follow the order of
            // OutputIndexIdListMotorParameterEstimation.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x6076, 0x00, paramStorage.u32MnennMot, result); // C24694/0
            // 2B01/1 and 2B01/2 are also V/f-settings outputs. Estimation fills them from its own
            // fields.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2B01, 0x01, paramStorage.u16Bezugsspannung, result); // C11009/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2B01, 0x02, paramStorage.u16Bezugsfrequenz, result); // C11009/2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2D4C, 0x01, paramStorage.u16TFCoil, result); // C11596/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2D4C, 0x02, paramStorage.u16TFLamination, result); // C11596/2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2D4C, 0x03, paramStorage.u8InfluenceCoil, result); // C11596/3
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2C02, 0x01, paramStorage.u32Rotorwiderstand, result); // C11266/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2C02, 0x02, paramStorage.u32Hauptinduktivitaet, result); // C11266/2
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2C02, 0x03, paramStorage.u16Magnetisierungsstrom, result); // C11266/3
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2C03, 0x01, paramStorage.u32EmkKonstante, result); // C11267/1
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2D49, 0x03, paramStorage.u16MotorTempWarnLevel, result); // C11593/3
            // 2D49/4 is also written by the common parameterization and by monitoring.
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2D49, 0x04, paramStorage.u16MotorTempFailLevel, result); // C11593/4
            AddDeviceValueToResultList(device, parameterOffset, parameterManager, 0x2D49, 0x02, paramStorage.u8RespSensorFail, result); // C11593/2
        }

        private static Dictionary<ParameterId, IResult<object, IParameterValue>> EvaluateDataStructureMotorParameterEstimation(IDevice device, int parameterOffset, ref CalculationStructure paramStorage)
        {
            // Fetches the manager from SystemManager rather than the injected property, because
            // this method is static.
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            GetOutputParameterEstimation(device, parameterOffset, parameterManager, ref paramStorage, resultList);

            return resultList;
        }

        #endregion  call external calculation, where functions are non-member functions


        #region GetInputParametersMotorParameterEstimation() method

        /// <summary>Input-IndexIds required for estimation of motor parameters</summary>
        private static readonly List<IndexId> InputIndexIdListMotorParameterEstimation = new List<IndexId>
                                                                                         {
                                                                                             new IndexId(0x2C01, 4),
                                                                                             new IndexId(0x2C01, 6),
                                                                                             new IndexId(0x2C01, 7),
                                                                                             new IndexId(0x2C01, 5),
                                                                                             new IndexId(0x6075, 0),
                                                                                             new IndexId(0x2C01, 3),
                                                                                             new IndexId(0x2C01, 2),
                                                                                             new IndexId(0x2C01, 8),
                                                                                             new IndexId(0x2C00, 0),
                                                                                             new IndexId(0x2C01, 9)
                                                                                         };

        /// <summary>
        /// Requests all ten estimation inputs with the offset applied. There is no previous-step
        /// reduction here.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMotorParameterEstimation(IDevice device, int parameterOffset)
        {
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(InputIndexIdListMotorParameterEstimation, parameterOffset);
            int errors = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            if (errors != 0)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, null);
        }

        #endregion GetInputParametersMotorParameterEstimation() method

        #region EstimateMotorParameters() method

        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> EstimateMotorParameters(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            string errorMessage;
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            if (null == device)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Device not specified.");
            }
            if (null == inputParameterValueList)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Input parameter value list is not specified");
            }
            // Fills the structure from the value list and stops on the first input error.
            CalculationStructure paramStorage = GetDataStructureMotorParameterEstimation(inputParameterValueList, parameterOffset, out errorMessage);
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, errorMessage);
            }
            ITracing tracing = SystemManager.GetTracing(typeof(MotorCommissioningi700));
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // Input dump with a fixed name, overwritten on each run.
                Export(paramStorage, "EstimateMotorParametersInput.xml");
            }
            // As with the controller call, the byte result is ignored and only errorMessage is
            // checked.
            CallEstimation(ref paramStorage, out errorMessage);
            if (tracing != null && tracing.IsDebugEnabled)
            {
                Export(paramStorage, "EstimateMotorParametersOutput.xml");
            }
            if (!String.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, errorMessage);
            }
            // On success the dictionary from the evaluation is returned. resultList is not used on
            // this path.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(EvaluateDataStructureMotorParameterEstimation(device, parameterOffset, ref paramStorage), null);
        }

        #endregion EstimateMotorParameters() method

        #region GetOutputParametersMotorParameterEstimation() method

        /// <summary>
        /// Must stay in step with GetOutputParameterEstimation, entry for entry.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListMotorParameterEstimation = new List<IndexId>
                                                                                          {
                                                                                              new IndexId(0x6076, 0),
                                                                                              new IndexId(0x2B01, 1),
                                                                                              new IndexId(0x2B01, 2),
                                                                                              new IndexId(0x2D4C, 1),
                                                                                              new IndexId(0x2D4C, 2),
                                                                                              new IndexId(0x2D4C, 3),
                                                                                              new IndexId(0x2C02, 1),
                                                                                              new IndexId(0x2C02, 2),
                                                                                              new IndexId(0x2C02, 3),
                                                                                              new IndexId(0x2C03, 1),
                                                                                              new IndexId(0x2D49, 3),
                                                                                              new IndexId(0x2D49, 4),
                                                                                              new IndexId(0x2D49, 2)
                                                                                          };

        /// <summary>
        /// Requests the thirteen outputs with the offset applied. Unresolved ones are only counted.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersMotorParameterEstimation(IDevice device, int parameterOffset)
        {
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(OutputIndexIdListMotorParameterEstimation, parameterOffset);
            int errors = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            if (0 < errors)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict);
        }

        #endregion GetOutputParametersMotorParameterEstimation() method

        #region InitializeMonitoringSettings() method

        #region step 'MonitoringSettings')

        #region GetInputParametersMonitoringSettings() method

        /// <summary>
        /// All five inputs are mandatory. The comments give the data width, 5 × 4 bytes in total.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListMonitoringSettings = new List<IndexId>
                                                                                   {
                                                                                       new IndexId(0x2C08, 0), // 32
                                                                                       new IndexId(0x2C01, 4), // 32
                                                                                       new IndexId(0x6073, 0), // 32
                                                                                       new IndexId(0x2C01, 9), // 32
                                                                                       new IndexId(0x6075, 0) // 32
                                                                                   }; // sum: 20 bytes

        #endregion GetInputParametersMonitoringSettings() method

        #region SetInputValuesMonitoringSettings() method

        /// <summary>
        /// Collects the monitoring inputs under their relative indices, with the offset removed.
        /// Later lookups therefore use the bare indices. An entry that matches twice makes
        /// Dictionary.Add throw, which is reported as an error.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesMonitoringSettings(
            IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            // Starts at five and counts down once per match. A repeated match throws from
            // Dictionary.Add before it can count twice.
            int inputError = InputIndexIdListMonitoringSettings.Count;
            Dictionary<IndexId, IParameterValue> outputValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                // input data with IndexId
                foreach (IParameterValue currentParameterValue in inputParameterValueList)
                {
                    if (currentParameterValue.Parameter == null)
                    {
                        continue;
                    }
                    var indexId = currentParameterValue.Parameter.Id as IndexId;
                    if (null == indexId)
                    {
                        continue;
                    }
                    // Same offset subtraction as in estimation: with offset 0x800, 0x3408/0 is
                    // stored under 0x2C08/0.
                    if (indexId.Index - parameterOffset == 0x2C08 && indexId.SubIndex == 0x00) // C11272
                    {
                        outputValues.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), currentParameterValue);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x04) // C11265/4
                    {
                        outputValues.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), currentParameterValue);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x6073 && indexId.SubIndex == 0) // C24691
                    {
                        outputValues.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), currentParameterValue);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x2C01 && indexId.SubIndex == 0x09) // C11265/9
                    {
                        outputValues.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), currentParameterValue);
                        inputError--;
                    }
                    if (indexId.Index - parameterOffset == 0x6075 && indexId.SubIndex == 0) // C24693
                    {
                        outputValues.Add(new IndexId(indexId.Index - parameterOffset, indexId.SubIndex), currentParameterValue);
                        inputError--;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a duplicate key, ends up here.
                return new Result<Dictionary<IndexId, IParameterValue>>(outputValues,
                                                                        "Error while getting input data for strategy own calculation: " + ex.Message);
            }
            // Every one of the five inputs must appear exactly once.
            if (inputError != 0)
            {
                // Reported when one of the five inputs was not found.
                return new Result<Dictionary<IndexId, IParameterValue>>(outputValues, "Incomplete input data for strategy own calculation");
            }
            return new Result<Dictionary<IndexId, IParameterValue>>(outputValues);
        }

        #endregion SetInputValuesMonitoringSettings() method

        #region InitializeMonitoringSettingsIntern() method

        /// <summary>Initialize Monitoring settings by a strategy own calculation in code.</summary>
        private static IDictionary<ParameterId, IResult<object, IParameterValue>> InitializeMonitoringSettingsIntern(IDevice device, int parameterOffset, IIndexParameterManager parameterManager, Dictionary<IndexId, IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            // A fresh list for this call. The public method returns it directly.
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // C11272
            IndexId idx = new IndexId(0x2C08, 0x00 ); // C11272
            // 2C08 is always present after a successful input step, so this test only matters for
            // direct callers.
            if( inputParameterValueList.ContainsKey(idx) ){
                IParameterValue param = inputParameterValueList[idx];
                bool didSetImax = false;
                // The description is used only when 2C08 formats as "1" and the description has
                // identity and data set. Otherwise both flags stay false and both computed values
                // are used.
                bool didSetNmax = false;
                // read value from description imported from XML
                if(param.GetFormattedDeviceValueText(NumberFormat.DefaultFormat).Equals("1") && null != motorDescription && 
                    null != motorDescription.LxdMotor && null != motorDescription.LxdMotor.MotorIdentity && 
                    null != motorDescription.LxdMotor.MotorDataSet){
                    // Only "Allgemeine Daten" is used. Missing items leave the matching flag
                    // false.
                    LXDMDSPartition partitionAllgemein = motorDescription.LxdMotor.MotorDataSet.GetPartition("Allgemeine Daten");
                    if(null != partitionAllgemein){
                        LXDMotorDataItem item = partitionAllgemein.GetItem("nmax");
                        if (null != item){                            
                            AddValueStringToResultList(
                                device, parameterOffset, parameterManager, 0x2D44, 0x01, item.Value, 1.0, resultList); // C11588/1
                                // Setting the flag suppresses the computed speed limit below.
                                didSetNmax = true;
                        }
                        item = partitionAllgemein.GetItem("Imax");
                        if (null != item){                            
                            AddValueStringToResultList(
                                device, parameterOffset, parameterManager, 0x2D46, 0x01, item.Value, 1.0, resultList); // C11590/1
                                // Setting the flag suppresses the computed current limit below.
                                didSetImax = true;
                        }

                    }
                    
                }
                // nominal speed (C11265/4) * 2, capped at 8000
                if(false == didSetNmax){
                    // The bare index is used because the keys were stored with the offset removed.
                    idx = new IndexId(0x2C01, 0x04 ); // C11265/4
                    if( inputParameterValueList.ContainsKey(idx) ){
                        IParameterValue C11265_4 = inputParameterValueList[idx];
                        if( null != C11265_4 ){
                            // Value, not DeviceValue, is used for the speed.
                            double nn = Convert.ToDouble(C11265_4.Value, CultureInfo.InvariantCulture);
                            // With 3000 rpm the limit is 6000. With 5000 rpm the doubled 10000 is
                            // capped at 8000.
                            double nmax = Math.Min(2d * nn, 8000d);
                            AddValueStringToResultList(
                                device, parameterOffset, parameterManager, 0x2D44, 0x01, nmax.ToString(CultureInfo.InvariantCulture), 1.0, resultList); // C11588/1
                        }
                    }
                }
                // 4 * rated current * Imax factor
                if(false == didSetImax){
                    IndexId idx6073 = new IndexId(0x6073, 0x00 ); // C24691
                    IndexId idx6075 = new IndexId(0x6075, 0x00 ); // C24693
                    // Both values are needed. If either is absent, no current limit is written.
                    if( inputParameterValueList.ContainsKey(idx6073) && inputParameterValueList.ContainsKey(idx6075)){
                        IParameterValue C6073_CurrentImax = inputParameterValueList[idx6073];
                        // Either 100 or 1. The stored 6073 value is divided by it.
                        double Imax_factor_scaled = Get6073Factor(device, parameterOffset, parameterManager);
                        double C6073_max_current_scaled = Convert.ToDouble(C6073_CurrentImax.Value, CultureInfo.InvariantCulture);
                        IParameterValue C6075 = inputParameterValueList[idx6075];
                        // Computation: C11590_01:= 4.0* I nrated * (C06073:00 /100)
                        double max_current = 4.0 * (C6073_max_current_scaled/ Imax_factor_scaled) * Convert.ToDouble(C6075.Value, CultureInfo.InvariantCulture);
                        AddValueStringToResultList(
                            device, parameterOffset, parameterManager, 0x2D46, 0x01, max_current.ToString(CultureInfo.InvariantCulture), 1.0, resultList); // C11590/1
                    }                    
                }                

            }

            // get motor temperature alarm threshold (depends on insulation class definition in C11265:9)
            idx = new IndexId(0x2C01, 0x09 ); // C11265/9 insulation class of motor
            // The enumeration 0–6 is mapped to a fault temperature in °C. Class 6 gives 200 here,
            // while the import from letters uses 180. Values outside 0–6 fall back to 90.
            if (inputParameterValueList.ContainsKey(idx))
            {
                // Bare index again. A value outside 0 to 6 falls to the default branch.
                int iso_class = Convert.ToInt32(inputParameterValueList[idx].Value, CultureInfo.InvariantCulture); // [0..6]
                int limitInsulationClass;
                switch (iso_class)
                {
                    case 0:
                        {
                            limitInsulationClass = 90;
                            break;
                        }
                    case 1:
                        {
                            limitInsulationClass = 105;
                            break;
                        }
                    case 2:
                        {
                            limitInsulationClass = 120;
                            break;
                        }
                    case 3:
                        {
                            limitInsulationClass = 130;
                            break;
                        }
                    case 4:
                        {
                            limitInsulationClass = 155;
                            break;
                        }
                    case 5:
                        {
                            limitInsulationClass = 180;
                            break;
                        }
                    case 6:
                        {
                            limitInsulationClass = 200;
                            break;
                        }
                    default:
                        {
                            limitInsulationClass = 90;
                            break;
                        }
                }
                // D250 - Alarm threshold Motor temperature (fault)
                AddValueStringToResultList(
                    device, parameterOffset, parameterManager, 0x2D49, 0x04, limitInsulationClass.ToString(CultureInfo.InvariantCulture), 1.0, resultList);

                // D249 - Warning threshold Motor temperature
                int tempWarnLimit = limitInsulationClass - 10;
                // The warning level is always ten below the fault level. Class 4 gives 155 and
                // 145.
                AddValueStringToResultList(
                    device, parameterOffset, parameterManager, 0x2D49, 0x03, tempWarnLimit.ToString(CultureInfo.InvariantCulture), 1.0, resultList);
            }
            // C11600:01 D201 PWM frequency reduction Threshold
            AddValueStringToResultList(
                device, parameterOffset, parameterManager, 0x2D50, 0x01, "0", 1.0, resultList);
            // C11600:02 D202 PWM frequency reduction Temperature rise
            AddValueStringToResultList(
                device, parameterOffset, parameterManager, 0x2D50, 0x02, "105", 1.0, resultList);

            // The two 2D50 entries above are always added with fixed values, so the returned list
            // is never empty.
            return resultList;
        }

        #endregion InitializeMonitoringSettingsIntern() method

        /// <summary>
        /// The inputs are requested with the offset applied. SetInputValuesMonitoringSettings
        /// strips the offset again.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMonitoringSettingsInitialization(IDevice device,
                                                                                                                int parameterOffset)
        {
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            // The offset is added here and removed again by SetInputValuesMonitoringSettings.
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(InputIndexIdListMonitoringSettings, parameterOffset);
            int errors = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            if (errors != 0)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, null);
        }

        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> InitializeMonitoringSettings(IDevice device, 
                                                                                                                 int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            Dictionary<ParameterId, IResult<object, IParameterValue>> resultList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            if (null == device)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Device not specified.");
            }
            if (null == inputParameterValueList)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, "Input parameter value list is not specified");
            }
            // A missing, duplicate or unconvertible input fails here, before any limit is
            // computed.
            IResult<Dictionary<IndexId, IParameterValue>> result = SetInputValuesMonitoringSettings(inputParameterValueList, parameterOffset);
            if (result.HasError)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(resultList, result.ErrorObject);
            }
            // The injected ParameterManager is passed in, because the static helper cannot read
            // the property.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(InitializeMonitoringSettingsIntern(device, parameterOffset, ParameterManager, result.ResultObject, motorDescription));
        }

        #region GetOutputParametersMonitoringSettings() method

        /// <summary>
        /// The limits this step may write. The fault and warning levels are only written when the
        /// insulation class is present.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListMonitoringSettings =
            new List<IndexId>
            {
                new IndexId(0x2D44, 0x01), new IndexId(0x2D46, 0x01), new IndexId(0x2D49, 0x04), new IndexId(0x2D49, 0x03),
                new IndexId(0x2D50, 0x01), new IndexId(0x2D50, 0x02)
            };

        /// <summary>
        /// Requests the six outputs with the offset applied. Unresolved ones are only counted.
        /// </summary>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersMonitoringSettingsInitialization(IDevice device,
                                                                                                                 int parameterOffset)
        {
            Dictionary<ParameterId, IParameter> parameterDict = new Dictionary<ParameterId, IParameter>();
            IList<IndexId> indexIdList = GetIndexIdListWithOffset(OutputIndexIdListMonitoringSettings, parameterOffset);
            int errors = GetParameterFromIndexIdList(device, ParameterManager, indexIdList, parameterDict);
            if (0 < errors)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(parameterDict, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }
            return new Result<IDictionary<ParameterId, IParameter>>(parameterDict);
        }

        #endregion GetOutputParametersMonitoringSettings() method

        #endregion step 'MonitoringSettings')

        #endregion InitializeMonitoringSettings() method

        /// <summary>
        /// Debug dump of the calculation structure. Its non-public instance fields are written
        /// sorted by name, one Item element each with name, type name and value. The file is
        /// overwritten on every call.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "streamWriter")]
        private static void Export(CalculationStructure calculationStructure, string fileName)
        {
            var doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("CalculationStructure");
            doc.AppendChild(root);
            
            // get all fields (reflection)
            var currentFields = calculationStructure.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
            // sort alphabetically
            SortedDictionary<String, FieldInfo> currentFieldList = new SortedDictionary<string,FieldInfo>();
            foreach (FieldInfo currentFieldInfo in currentFields)
            {
                // Sorted by field name with the default string comparer.
                currentFieldList.Add(currentFieldInfo.Name, currentFieldInfo);
            }
            // add nodes
            foreach (FieldInfo currentFieldInfo in currentFieldList.Values)
            {
                XmlElement itemElement = doc.CreateElement("Item");
                root.AppendChild(itemElement);
                // set name value of field
                XmlAttribute name = doc.CreateAttribute("Name");
                name.Value = currentFieldInfo.Name;
                itemElement.Attributes.Append(name);
                // set type value of field
                XmlAttribute type = doc.CreateAttribute("Type");
                type.Value = currentFieldInfo.FieldType.Name;
                itemElement.Attributes.Append(type);
                // set value of field
                XmlAttribute itemValue = doc.CreateAttribute("Value");
                // ToString is called on each field value, so a reference-type field holding null
                // would throw here.
                itemValue.Value = currentFieldInfo.GetValue(calculationStructure).ToString();
                itemElement.Attributes.Append(itemValue);

            }
            // Save replaces any existing file of the same name.
            doc.Save(Path.Combine(DebugOutputDirectory, fileName));
        }
        private static string DebugOutputDirectory
        {
            // The folder under the common application data directory is created on first use. The
            // property is evaluated again on every export.
            get{
                // The folder is under the machine-wide CommonApplicationData path, not the user
                // profile.
                string appDataPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Lanrovel");
                if(!Directory.Exists(appDataPath)){
                    // CreateDirectory also creates any missing parent folders.
                    Directory.CreateDirectory(appDataPath);
                }

                return appDataPath;
            }
        }
#endregion IMotorCommissioning members

        #region delegates for non-member functions

        /// <summary>
        /// Cdecl is the native calling convention of the library. A mismatched convention corrupts
        /// the stack. The int argument carries the InitializationFlags bits.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate byte CalculateControllerValuesFunction(ref CalculationStructure paramStorage, int controllerSelection);
        
        /// <summary>
        /// The estimation export takes only the structure. No flags are passed.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate byte EstimateMotorParametersFunction(ref CalculationStructure paramStorage);

        #endregion delegates for non-member functions

    }
}
