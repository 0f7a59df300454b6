/*
 * Builds new device parameter values for motor commissioning and collects them in dictionaries
 * keyed by ParameterId. Nameplate and equivalent-circuit data come from the motor description,
 * with star or delta scaling. Protection, VFC and monitoring limits are computed in managed code.
 * Controller gains and estimated motor parameters come from a native calculation library that
 * fills a shared CalculationStructureI500 through a function pointer. Most steps pair a
 * GetInput…/GetOutput… method, which lists the device parameters involved, with an action method
 * that consumes the caller's values for those ids. Controller steps run in a fixed order, so
 * outputs of earlier selected steps can stand in for inputs of later ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using DorsaVo;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;
using Unity;
using LXD = DorsaVo.LXD;
using LXDMotor = DorsaVo.LXDMotor;
using LXDMotorDataItem = DorsaVo.LXDMotorDataItem;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Commissioning strategy for the i500 family. It maps motor description data onto device
    /// parameters, calls the native library for controller gains and motor parameter estimation,
    /// and sets protection, VFC and monitoring limits. Every index is given without offset and
    /// shifted by parameterOffset for the addressed instance.
    /// </summary>
    [StrategyComponent]
    public class MotorCommissioningi500 : MotorCommissioning, IMotorCommissioning
    {
        #region MS

        #region private members

        /// <summary>
        /// Scales phase values from delta to star connection. For example, a delta resistance of
        /// 3.0 becomes 1.0.
        /// </summary>
        private const double Div3 = 1.0 / 3.0;
        /// <summary>
        /// Square root of 3. It scales the delta magnetizing current to star. For example, 2.0
        /// becomes about 3.46.
        /// </summary>
        private const double Wurzel3 = 1.73205080757;
        /// <summary>
        /// Backing field of ParameterManager. It stays null until the container sets the property
        /// or the getter triggers injection, which is why the code in this class reads the property
        /// rather than this field.
        /// </summary>
        private IIndexParameterManager parameterManager;

        #endregion private members

        #endregion MS

        #region private static readonly declarations

        /// <summary>
        /// The common parameterization takes all of its data from the motor description rather than
        /// from device values. That is why this list is empty and
        /// GetInputParametersCommonMotorParameterization builds an empty request from it.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListCommonMotorParameterization = new List<IndexId>
        {
        };

        #region CurrentController

        /// <summary>
        /// Device inputs of the current controller step: leakage inductance, main inductance,
        /// stator resistance and control variant, as SetInputValuesCurrentController labels them.
        /// When SkipLmUpdate is set, (11266, 2) is filtered out before the device is asked for it.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListCurrentController = new List<IndexId>
        {
            new IndexId(11265, 3),
            new IndexId(11266, 2),
            new IndexId(11265, 2),
            new IndexId(11264, 0)
        };

        /// <summary>
        /// Parameters the current controller step produces, the gain pair at (10562, 1) and (10562,
        /// 2). The field and speed controller steps list the same ids as inputs, which is how those
        /// inputs are satisfied without device values when both steps are selected.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListCurrentControllerInitial = new List<IndexId>
        {
            new IndexId(10562, 1),
            new IndexId(10562, 2)
        };

        #endregion CurrentController

        #region FieldController

        /// <summary>
        /// Inputs of the field controller step. It includes the current controller outputs (10562,
        /// 1) and (10562, 2), so when CurrentController is selected as well the caller does not
        /// need to supply those two values.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListFieldController = new List<IndexId>
        {
            new IndexId(11266, 2),
            new IndexId(11265, 3),
            new IndexId(11266, 1),
            new IndexId(10562, 1),
            new IndexId(10562, 2),
            new IndexId(11265, 2)
        };

        /// <summary>
        /// Field controller gain pair. After the native call,
        /// GetOutputParameterValuesFieldController copies u32VPField and u16TNField to these two
        /// ids.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFieldController = new List<IndexId>
        {
            new IndexId(10688, 1),
            new IndexId(10688, 2)
        };

        #endregion FieldController

        #region FieldWeakController

        /// <summary>
        /// Inputs of the field weakening step: main inductance, leakage inductance, rotor
        /// resistance and rated frequency. The measurement filter time that the step also sets is
        /// fixed in code and has no entry here.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListFieldWeakController = new List<IndexId>
        {
            new IndexId(11266, 2),
            new IndexId(11265, 3),
            new IndexId(11266, 1),
            new IndexId(11265, 5)
        };

        /// <summary>
        /// Field weakening gain pair, filled from u32VPFieldweak and u32TNFieldweak once the native
        /// calculation has run.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFieldWeakController = new List<IndexId>
        {
            new IndexId(10720, 1),
            new IndexId(10720, 2)
        };

        #endregion FieldWeakController

        #region ImaxController

        /// <summary>
        /// Inputs of the Imax step, in the order SetInputValuesImaxController checks them: rated
        /// frequency, rated speed, rated current, leakage inductance, stator resistance and rated
        /// cos phi.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListImaxController = new List<IndexId>
        {
            new IndexId(11265, 5),
            new IndexId(11265, 4),
            new IndexId(24693, 0),
            new IndexId(11265, 3),
            new IndexId(11265, 2),
            new IndexId(11265, 8)
        };

        /// <summary>
        /// Imax gains plus the field weakening override point (11020, 0).
        /// GetOutputParameterValuesImaxController writes all three in the same pass, so selecting
        /// IMaxController also changes (11020, 0).
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListImaxController = new List<IndexId>
        {
            new IndexId(11016, 1),
            new IndexId(11016, 2),
            new IndexId(11020, 0)
        };

        #endregion ImaxController

        #region FlyRestartController

        /// <summary>
        /// Inputs of the flying restart step. None of these ids appears in the output table of an
        /// earlier controller-initialization step, so all four have to come from the caller's input
        /// values.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListFlyRestartController = new List<IndexId>
        {
            new IndexId(11265, 3),
            new IndexId(11266, 2),
            new IndexId(11265, 2),
            new IndexId(11265, 5)
        };

        /// <summary>
        /// Single output of the flying restart step, taken from u16FlyingRestartTi after the native
        /// call.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFlyRestartController = new List<IndexId>
        {
            new IndexId(11169, 3)
        };

        #endregion FlyRestartController

        #region SpeedController

        /// <summary>
        /// Inputs of the speed controller step. The first two are the current controller gains, so
        /// also selecting CurrentController removes them from the device request. (10512, 1) is the
        /// same id that GetCommonMotorParameterization fills from the description item "J".
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListSpeedController = new List<IndexId>
        {
            new IndexId(10562, 1),
            new IndexId(10562, 2),
            new IndexId(11265, 2),
            new IndexId(10500, 0),
            new IndexId(10512, 1),
            new IndexId(10512, 2),
            new IndexId(10512, 3),
        };

        /// <summary>
        /// Speed controller gain pair, filled from u32VpDrehzahlregler and u16TnDrehzahlregler.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListSpeedController = new List<IndexId>
        {
            new IndexId(10496, 1),
            new IndexId(10496, 2)
        };

        /// <summary>
        /// Inputs of the VFC step, rated voltage first and rated frequency second.
        /// SetInputValuesVfcSettings requires both to be present in the caller's values.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListVfcSettings = new List<IndexId>
        {
            new IndexId(11265, 7),
            new IndexId(11265, 5)
        };

        /// <summary>
        /// VFC reference point. InitializeVfcSettings copies the rated voltage to (11009, 1) and
        /// the rated frequency to (11009, 2). The fixed boost step lists (11009, 1) as an input and
        /// can therefore take it from here.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListVfcSettings = new List<IndexId>
        {
            new IndexId(11009, 1),
            new IndexId(11009, 2)
        };

        /// <summary>
        /// The protection step needs only the rated speed, from which InitializeProtectionSettings
        /// derives its speed limit.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListProtectionSettings = new List<IndexId>
        {
            new IndexId(11265, 4)
        };

        /// <summary>
        /// Written by InitializeProtectionSettings. (24691, 0) is also an input of the monitoring
        /// step, which uses it in its current limit formula together with the rated current.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListProtectionSettings = new List<IndexId>
        {
            new IndexId(24704, 0),
            new IndexId(24691, 0)
        };

        #endregion SpeedController

        #region SlvcController

        /// <summary>
        /// Inputs of the SLVC step. Rated frequency and rated speed also feed the pole pair count
        /// that SetInputValuesSlvcController derives before the native call.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListSlvcController = new List<IndexId>
        {
            new IndexId(11265, 4),
            new IndexId(11265, 2),
            new IndexId(11265, 3),
            new IndexId(11265, 5),
            new IndexId(11265, 7)
        };

        /// <summary>
        /// SLVC gain pair, read from u32SlvcVp and u32SlvcTn.
        /// GetOutputParametersControllerSettingsInitialization reports these ids when the SLVC flag
        /// is set.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListSlvcController = new List<IndexId>
        {
            new IndexId(11072, 1),
            new IndexId(11072, 2)
        };

        #endregion SlvcController

        #region FixBoost

        /// <summary>
        /// Inputs of the fixed boost step. (11009, 1) is a VFC output, so when VfcSettings is
        /// selected it is removed from the ids requested from the device and tolerated as missing
        /// during collection.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListFixBoost = new List<IndexId>
        {
            new IndexId(11265, 2),
            new IndexId(24693, 0),
            new IndexId(11009, 1)
        };

        /// <summary>
        /// Single fixed boost output, taken from u8minVoltageFixed.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListFixBoost = new List<IndexId>
        {
            new IndexId(11026, 1)
        };

        #endregion FixBoost

        #region MotorParameterEstimation

        /// <summary>
        /// Inputs of the motor parameter estimation. SetInputValuesMotorParameterEstimation starts
        /// its missing counter at the count of this list, so the list must have as many entries as
        /// that method has match branches, seven here.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListMotorParameterEstimation = new List<IndexId>
        {
            new IndexId(11265, 4),
            new IndexId(11265, 6),
            new IndexId(11265, 7),
            new IndexId(11265, 5),
            new IndexId(24693, 0),
            new IndexId(11265, 8),
            new IndexId(11264, 0)
        };

        /// <summary>
        /// Values the estimation returns, matching the nine writes in GetOutputParameterEstimation.
        /// All nine can also be written by GetCommonMotorParameterization when the matching
        /// description items exist, so running the estimation afterwards replaces those description
        /// values.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListMotorParameterEstimation = new List<IndexId>
        {
            new IndexId(24694, 0),
            new IndexId(11009, 1),
            new IndexId(11009, 2),
            new IndexId(11265, 2),
            new IndexId(11265, 3),
            new IndexId(11266, 1),
            new IndexId(11266, 2),
            new IndexId(11266, 3),
            new IndexId(11267, 1)
        };

        #endregion MotorParameterEstimation

        #region MonitoringSettings

        /// <summary>
        /// Monitoring inputs: the enable value (11272, 0), rated speed, the value at (24691, 0) and
        /// rated current. There are four entries for the four match branches in
        /// SetInputValuesMonitoringSettings, which counts down from this list's count.
        /// </summary>
        private static readonly List<IndexId> InputIndexIdListMonitoringSettings = new List<IndexId>
        {
            new IndexId(11272, 0),
            new IndexId(11265, 4),
            new IndexId(24691, 0),
            new IndexId(24693, 0)
        };

        /// <summary>
        /// Parameters that the monitoring step reports as its outputs through
        /// GetOutputParametersMonitoringSettingsInitialization, resolved against the device with
        /// the offset added.
        /// </summary>
        private static readonly List<IndexId> OutputIndexIdListMonitoringSettings = new List<IndexId>
        {
            new IndexId(11588, 1),
            new IndexId(11590, 1),
            new IndexId(11593, 4),
            new IndexId(11593, 3),
            new IndexId(11600, 1),
            new IndexId(11600, 2)
        };

        #endregion MonitoringSettings

        #endregion private static readonly declarations

        #region properties

        /// <summary>
        /// Filled by Unity. If the getter finds it unset, it triggers injection on first use.
        /// </summary>
        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            get
            {
                // Lazy path for instances that were not built by the container. The first access
                // with an unset field triggers injection.
                if (parameterManager == null)
                {
                    // Runs injection on this instance. Afterwards the field is returned as it was
                    // found, with no second check.
                    SystemManager.InjectServices(this);
                }

                return parameterManager;
            }
            // Assigning the manager here bypasses the injection that the getter would otherwise
            // trigger.
            set { parameterManager = value; }
        }

        #endregion properties

        /// <summary>
        /// Determines whether the device supports the control mode for the motor.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="motorDescription">The motor description.</param>
        public IResult<bool> DeviceSupportsDesignatedControlMode(IDevice device, IMotorDescription motorDescription)
        {
            // The control mode derived from the motor type is supported only if it appears among
            // the allowed values of (11264, 0). A missing parameter or value list gives false with
            // no error.
            IResult<int> designatedControlMode = GetDesignatedControlMode(device, motorDescription);
            // An unresolved control mode returns false together with that error text. For example,
            // a description without the "Zusätzliche Motordaten" partition yields the
            // missing-partition message.
            if (designatedControlMode.HasError)
            {
                return new Result<bool>(false, designatedControlMode.ErrorObject);
            }

            // The allowed values of the control mode parameter decide support. This method takes
            // no offset, so the base index is queried.
            IIndexParameter indexParameter = ParameterManager.GetIndexParameter(device, 11264, 0);
            if (null != indexParameter)
            {
                // Only an allowed-value option can be searched. A parameter with another kind of
                // option falls through to the plain false result.
                IAllowedValueList allowedValueList = indexParameter.Option as IAllowedValueList;
                if (null != allowedValueList)
                {
                    // Entries are compared one by one with the designated mode, and the first
                    // match ends the search with true.
                    foreach (KeyValuePair<IParameterValue, string> allowedValue in allowedValueList.AllowedValues)
                    {
                        try
                        {
                            // A non-numeric allowed value aborts the check with an error instead
                            // of skipping that entry.
                            int value = Convert.ToInt32(allowedValue.Key.DeviceValue);
                            // For example, an allowed device value of "6" converts to 6 and
                            // matches the mode 6 derived from "ASM". Equals on the int compares
                            // the boxed result numerically.
                            if (value.Equals(designatedControlMode.ResultObject))
                            {
                                return new Result<bool>(true, null);
                            }
                        }
                        catch
                        {
                            return new Result<bool>(false, "Error while checking designated controle mode.");
                        }
                    }
                }
            }

            // Reached when the parameter, its allowed-value list or a matching entry is missing.
            // None of these cases is treated as an error.
            return new Result<bool>(false, null);
        }

        /// <summary>
        /// Returns an empty dictionary with no error and reads neither the input values nor the
        /// offset. The HasError check in GetCommonMotorParameterization therefore does not fire
        /// with this body.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesCommonMotorParameterization(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            var result = new Dictionary<IndexId, IParameterValue>();

            return new Result<Dictionary<IndexId, IParameterValue>>(result, null);
        }

        /// <summary>
        /// Gets the input parameters required for the commonMotorParameterization.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <returns></returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersCommonMotorParameterization(IDevice device, int parameterOffset)
        {
            var result = new Dictionary<ParameterId, IParameter>();

            // Shifts each base id by the offset. With the empty base list the shifted list is
            // empty as well.
            IList<IndexId> inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListCommonMotorParameterization, parameterOffset);

            // GetParameterFromIndexIdList fills the dictionary, and its return value is treated as
            // the number of failures.
            int errors = GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            if (errors != 0)
            {
                // The dictionary is returned even on error, with a message such as "2 errors", so
                // callers still see which parameters were found.
                return new Result<IDictionary<ParameterId, IParameter>>(result, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }

        /// <summary>
        /// Determines the motor parameterization
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="motorDescription">The motor description.</param>
        /// <param name="inputParameterValueList">The input parameter value list.</param>
        /// <returns>Dictionary containing the calculated values of the relevant parameters</returns>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetCommonMotorParameterization(
            IDevice device,
            int parameterOffset,
            IMotorDescription motorDescription,
            IList<IParameterValue> inputParameterValueList)
        {
            // Only the upper bound is checked; the offset is added to 16-bit indices throughout.
            if (parameterOffset > 65535)
            {
                // An offset above 65535 is rejected with an exception. The null checks below
                // return error results instead of throwing.
                throw new ArgumentOutOfRangeException("parameterOffset");
            }

            // Each early return below hands back this dictionary while it is still empty, so
            // callers get no partial values on those errors.
            var outputParameterValueList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Device not specified.");
            }

            // motorDescription itself is dereferenced here without a null check.
            if (motorDescription.LxdMotor == null || motorDescription.LxdMotor.MotorIdentity == null ||
                motorDescription.LxdMotor.MotorDataSet == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Incomplete or invalid motor description data.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Input parameter value list is not specified");
            }

            IResult<Dictionary<IndexId, IParameterValue>> dataPreparation = SetInputValuesCommonMotorParameterization(inputParameterValueList, parameterOffset);
            if (dataPreparation.HasError)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList, dataPreparation.ErrorObject);
            }

            // Both partitions are mandatory. The equivalent circuit partition further down is
            // optional.
            LXDMDSPartition allgemeineDaten = motorDescription.LxdMotor.MotorDataSet.GetPartition("Allgemeine Daten");
            // The nameplate items such as "PN", "nN", "IN", "fN" and "UN" are read from this
            // partition. Without it, nothing at all is written.
            if (allgemeineDaten == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Missing partition \"Allgemeine Daten\" in motor description.");
            }
            // Holds the items mapped further down to (24694, 0), (11267, 1), (11267, 3) and
            // (10561, 0), and the "Motor Type" read by GetDesignatedControlMode.
            LXDMDSPartition zusMotorDaten = motorDescription.LxdMotor.MotorDataSet.GetPartition("Zusätzliche Motordaten");
            if (zusMotorDaten == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Missing partition \"Zusätzliche Motordaten\" in motor description.");
            }

            // The name goes to (11265, 10) when the device has it, otherwise to (25608, 0).
            if (!string.IsNullOrEmpty(motorDescription.MotorName))
            {
                // The existence check adds the offset itself, while AddValueStringToResultList
                // receives the base index and the offset separately.
                IIndexParameter param = ParameterManager.GetIndexParameter(device, 11265 + parameterOffset, 10);
                if (null != param)
                {
                    AddValueStringToResultList(device, parameterOffset, ParameterManager,
                        11265, 10,
                        motorDescription.MotorName, 1.0, outputParameterValueList);
                }
                else
                {
                    // Fallback target (25608, 0), used when the device has no parameter at (11265,
                    // 10) for this offset.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager,
                        25608, 0, motorDescription.MotorName, 1.0, outputParameterValueList);
                }
            }

            {
                // An unresolved control mode is skipped silently instead of failing the
                // parameterization.
                IResult<int> designatedControlMode = GetDesignatedControlMode(device, motorDescription);
                if (!designatedControlMode.HasError)
                {
                    // The mode is converted to an invariant-culture integer string, for example
                    // "6", so no regional digits or separators enter the value.
                    AddValueStringToResultList(device, parameterOffset, ParameterManager,
                        11264, 0,
                        designatedControlMode.ResultObject.ToString(CultureInfo.InvariantCulture), 1.0, outputParameterValueList);
                }
            }

            // "PN" goes to (11265, 6), the id the estimation reads into u16Motornennleistung.
            LXDMotorDataItem item = allgemeineDaten.GetItem("PN");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11265, 6,
                    item.Value, 1.0, outputParameterValueList);
            }

            // "nN" goes to (11265, 4). The protection, Imax, SLVC, monitoring and estimation steps
            // read this id as the rated speed.
            item = allgemeineDaten.GetItem("nN");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11265, 4,
                    item.Value, 1.0, outputParameterValueList);

                // The overspeed limit is 1.5 times the rated speed. For example, 1460 gives 2190.
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    24704,
                    0,
                    item.Value, 1.5, outputParameterValueList);
            }

            // A missing "IN" leaves both (24691, 0) and (24693, 0) out of the result. (24693, 0)
            // is the rated current that the Imax, fixed boost, monitoring and estimation steps
            // read.
            item = allgemeineDaten.GetItem("IN");
            if (item != null)
            {
                // Written only when a rated current exists, and always with the fixed value 150.
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    24691,
                    0,
                    "150", 1.0, outputParameterValueList);

                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    24693,
                    0,
                    item.Value, 1.0, outputParameterValueList);
            }

            // One rated frequency value feeds three targets: the motor rated frequency, (10518, 0)
            // and the VFC reference frequency (11009, 2). All three use factor 1.
            item = allgemeineDaten.GetItem("fN");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11265, 5,
                    item.Value, 1.0, outputParameterValueList);

                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    10518, 0,
                    item.Value, 1.0, outputParameterValueList);

                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11009, 2,
                    item.Value, 1.0, outputParameterValueList);
            }

            // The rated voltage also becomes the VFC reference voltage (11009, 1).
            // InitializeVfcSettings writes the same target later from device values.
            item = allgemeineDaten.GetItem("UN");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11265, 7,
                    item.Value, 1.0, outputParameterValueList);

                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11009, 1,
                    item.Value, 1.0, outputParameterValueList);
            }

            // Goes to (11265, 8), which the Imax and estimation steps read as the rated cos phi.
            item = allgemeineDaten.GetItem("cos phi");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11265, 8,
                    item.Value, 1.0, outputParameterValueList);
            }

            // "Imax" and "nmax" target the same monitoring ids that
            // InitializeMonitoringSettingsIntern sets when its enable value reads "1".
            item = allgemeineDaten.GetItem("Imax");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11590, 1,
                    item.Value, 1.0, outputParameterValueList);
            }

            item = allgemeineDaten.GetItem("nmax");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11588, 1,
                    item.Value, 1.0, outputParameterValueList);
            }

            // "J" fills (10512, 1), the motor inertia input of the speed controller step.
            item = allgemeineDaten.GetItem("J");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    10512, 1,
                    item.Value, 1.0, outputParameterValueList);
            }

            // "MN" fills (24694, 0), the same id that the estimation writes from u32MnennMot.
            item = zusMotorDaten.GetItem("MN");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    24694, 0,
                    item.Value, 1.0, outputParameterValueList);
            }

            // Goes to (11267, 1), which the estimation also writes, from u32EmkKonstante.
            item = zusMotorDaten.GetItem("KELL,20°C");
            if (item != null)
            {
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11267, 1,
                    item.Value, 1.0, outputParameterValueList);
            }

            item = zusMotorDaten.GetItem("TCBr");
            if (item != null)
            {
                // The factor defaults to 1, so the description value is passed through unchanged
                // unless the unit test below succeeds.
                double conversionFactor = 1.0;
                // This lookup is used only to compare units. A device without the parameter still
                // receives the value, with factor 1.
                IIndexParameter tcBrPar = ParameterManager.GetIndexParameter(device, 11267, 3);
                // Converts only when the device expects %/1000°C and the description gives %/°C.
                // For example, 0.39 becomes 390. Any other unit pair passes unchanged.
                if (tcBrPar != null && !string.IsNullOrEmpty(tcBrPar.Unit) && !string.IsNullOrEmpty(item.Unit) && tcBrPar.Unit.Equals("%/1000°C")
                    && item.Unit.Equals("%/°C"))
                {
                    conversionFactor = 1000.0;
                }
                AddValueStringToResultList(device, parameterOffset, ParameterManager,
                    11267, 3,
                    item.Value, conversionFactor, outputParameterValueList);
            }

            // Star is the default. After upper-casing, any value other than "STERN" is treated as
            // delta.
            string motorConnectionType = "STERN";

            // "Schaltung" selects star or delta scaling for the equivalent-circuit values that
            // follow.
            item = allgemeineDaten.GetItem("Schaltung");
            if (item != null)
            {
                // Upper-casing makes the comparison case-insensitive, so "stern" counts as star.
                // An empty value skips the whole circuit block because of the check below.
                motorConnectionType = item.Value.ToUpperInvariant();
            }

            // Optional partition. Unlike the two mandatory ones above, its absence is not an
            // error.
            LXDMDSPartition einstraengigesErsatzschaltBild = motorDescription.LxdMotor.MotorDataSet.GetPartition("Einsträngiges Ersatzschaltbild");
            // Without this partition, none of the circuit values are written and the device keeps
            // its current ones.
            if (einstraengigesErsatzschaltBild != null && !string.IsNullOrEmpty(motorConnectionType))
            {
                // Phase resistance: star passes the value through, while delta divides it by 3.
                // For example, 0.9 becomes 0.3.
                item = einstraengigesErsatzschaltBild.GetItem("Rs (Strang)");
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11265, 2,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11265, 2,
                            item.Value, Div3, outputParameterValueList);
                    }
                }

                // The rotor resistance (11266, 1) follows the same star and delta rule as the
                // stator resistance.
                item = einstraengigesErsatzschaltBild.GetItem("R2' (Strang)");
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11266, 1,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11266, 1,
                            item.Value, Div3, outputParameterValueList);
                    }
                }

                // "Lh" goes to (11266, 2), which the controller steps label Lm. For delta it is
                // divided by 3, so 30 becomes 10.
                item = einstraengigesErsatzschaltBild.GetItem("Lh");
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11266, 2,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11266, 2,
                            item.Value, Div3, outputParameterValueList);
                    }
                }

                // "L1s" goes to (11265, 3), the leakage inductance input of most controller steps,
                // and is divided by 3 for delta.
                item = einstraengigesErsatzschaltBild.GetItem("L1s");
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11265, 3,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11265, 3,
                            item.Value, Div3, outputParameterValueList);
                    }
                }

                // The magnetizing current is multiplied by the square root of 3 for delta, while
                // resistances and inductances are divided by 3.
                item = einstraengigesErsatzschaltBild.GetItem("IµN (Strang)");
                // The magnetizing current goes to (11266, 3). For delta, 1.5 becomes about 2.6.
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11266, 3,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11266, 3,
                            item.Value, Wurzel3, outputParameterValueList);
                    }
                }

                // Ld goes to (11267, 5) and is divided by 3 for delta, like the other inductances.
                item = einstraengigesErsatzschaltBild.GetItem("Ld (absolut)");
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11267, 5,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11267, 5,
                            item.Value, Div3, outputParameterValueList);
                    }
                }

                // Lq follows the same rule as Ld. A description with only one of the two items
                // writes only that one.
                item = einstraengigesErsatzschaltBild.GetItem("Lq (absolut)");
                if (item != null)
                {
                    if (motorConnectionType.Equals("STERN"))
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11267, 6,
                            item.Value, 1.0, outputParameterValueList);
                    }
                    else
                    {
                        AddValueStringToResultList(device, parameterOffset, ParameterManager,
                            11267, 6,
                            item.Value, Div3, outputParameterValueList);
                    }
                }
            }

            {
                // The item is read a second time here. GetDesignatedControlMode has already mapped
                // the same item to a control mode earlier in this method.
                item = zusMotorDaten.GetItem("Motor Type");
                if (item != null)
                {
                    // Only synchronous motor types set (10561, 0) to 1. Other types leave it
                    // untouched rather than resetting it.
                    if (item.Value.Equals("Servo-SM") || item.Value.Equals("SM"))
                    {
                        // With "SM", GetDesignatedControlMode has no matching case and falls to
                        // its default, giving control mode 6, while this flag is still set.
                        AddValueStringToResultList(device, parameterOffset, ParameterManager, 10561, 0, "1", 1.0, outputParameterValueList);
                    }
                }
            }

            // Items missing from the description are skipped without error, so the dictionary
            // holds only the values that could be mapped.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList, null);
        }

        /// <summary>
        /// Determines the control mode that matches the motor type of the motor description.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="motorDescription">The motor description.</param>
        private IResult<int> GetDesignatedControlMode(IDevice device, IMotorDescription motorDescription)
        {
            // Unlike GetCommonMotorParameterization, this method also checks motorDescription
            // itself for null.
            if (motorDescription == null || motorDescription.LxdMotor == null || motorDescription.LxdMotor.MotorIdentity == null ||
                motorDescription.LxdMotor.MotorDataSet == null)
            {
                return new Result<int>(0, "Incomplete or invalid motor description data.");
            }

            // The motor type lives in the additional data partition, so the absence of that
            // partition is an error here.
            LXDMDSPartition zusMotorDaten = motorDescription.LxdMotor.MotorDataSet.GetPartition("Zusätzliche Motordaten");
            if (zusMotorDaten == null)
            {
                return new Result<int>(0, "Missing partition \"Zusätzliche Motordaten\" in motor description.");
            }

            // Zero is returned with no error when the "Motor Type" item is missing.
            int controlMode = 0;
            LXDMotorDataItem item = zusMotorDaten.GetItem("Motor Type");
            if (item != null)
            {
                // Mapping: "Servo-SM" gives 3, or 8 when the device allows 8. "Servo-ASM" gives 2.
                // "ASM" and any other text give 6. A missing "Motor Type" item leaves 0 with no
                // error.
                switch (item.Value)
                {
                    case "Servo-SM":
                        controlMode = 3;
                        // The lookup uses the base index without the offset, as
                        // DeviceSupportsDesignatedControlMode does.
                        IIndexParameter controlModeParameter = ParameterManager.GetIndexParameter(device, 11264, 0);
                        // A missing parameter, or one whose option is not an allowed-value list,
                        // leaves the mode at 3.
                        IAllowedValueList allowedValueList = null != controlModeParameter ? controlModeParameter.Option as IAllowedValueList : null;
                        if (null != allowedValueList)
                        {
                            foreach (KeyValuePair<IParameterValue, string> allowedValue in allowedValueList.AllowedValues)
                            {
                                try
                                {
                                    // Non-numeric allowed values are skipped, so they cannot block
                                    // the search for 8.
                                    if (Convert.ToInt32(allowedValue.Key.DeviceValue).Equals(8))
                                    {
                                        controlMode = 8;
                                        // Leaves the foreach once 8 is found. The break that
                                        // follows then ends the switch case.
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        break;
                    case "Servo-ASM":
                        controlMode = 2;
                        break;
                    case "ASM":
                    default:
                        controlMode = 6;
                        break;
                }
            }

            // After the partition check, no branch sets an error, so HasError from this method
            // signals only description trouble.
            return new Result<int>(controlMode, null);
        }

        #region ControllerSettings

        #region Settings

        /// <summary>
        /// Gets the output parameters for variable calculation of the current control.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        private static List<IndexId> OutputIndexIdListCurrentController(IDevice device)
        {
            // Returns the shared static list itself. Callers must not modify it, because that
            // would change the list for every later call.
            var outputIndexIdList = OutputIndexIdListCurrentControllerInitial;

            // The description manager comes from the service locator. With none registered, the
            // initial list is returned.
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return outputIndexIdList;
            }

            IDeviceDescription deviceDescription = descriptionManager.GetDescription(device);
            if (deviceDescription == null || deviceDescription.Identity == null)
            {
                return outputIndexIdList;
            }

            return outputIndexIdList;
        }

        #endregion Settings

        #region CurrentController

        /// <summary>
        /// The Set…Controller methods share one rule. A value comes from the input list when
        /// present, stored as the raw device value. Otherwise it is tolerated only if an earlier
        /// step will produce it. Anything else counts as missing. A conversion overflow, for
        /// example a device value above UInt32 or UInt16 range, is caught and reported as an error
        /// string. A null return means success.
        /// </summary>
        private static string SetInputValuesCurrentController(IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset, ref CalculationStructureI500 pParamStorage,
            IList<IndexId> outputIndexIdListOfPreviousSteps, InitializationFlags initializationFlags)
        {
            // Counts inputs that are neither present nor produced by an earlier step. It only
            // decides whether the incomplete message is returned.
            int missingParameter = 0;
            try
            {
                // Ids are built with the offset added, for example offset 100 gives (11365, 3), so
                // they match the caller's values directly.
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 3); //Ls
                // A null result means the id is not in the input list.
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    // DeviceValue is the raw device representation, so no unit scaling happens
                    // here. A value that cannot be converted to UInt32 throws and is caught below.
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    // Counting continues, so the remaining inputs are still examined, but the
                    // message does not say which input was missing.
                    ++missingParameter;
                }

                // With SkipLmUpdate set, the main inductance is neither read nor counted as
                // missing. The native calculation then uses the field's default value in the
                // structure.
                if ((int)InitializationFlags.SkipLmUpdate != ((int)initializationFlags & (int)InitializationFlags.SkipLmUpdate))
                {
                    checkIndexId = new IndexId(11266 + parameterOffset, 2); //Lm
                    parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                    if (null != parameterValue)
                    {
                        pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                    }
                    else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                    {
                        ++missingParameter;
                    }
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // The control variant must fit a byte, so a device value of 256 or more throws and
                // becomes the error message.
                checkIndexId = new IndexId(11264 + parameterOffset, 0); //Control variant
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u8AuswahlRegelung = Convert.ToByte(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before the failing conversion stay set in the ref structure, but
                // the caller stops on this message.
                return "Error while setting input data for current controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                // Checked only after the try block, so a conversion error takes precedence over
                // missing inputs.
                return "Incomplete input data for current controller calculation";
            }

            // Null signals success to GetDataStructureControllerSettingsExtern, which then moves
            // on to the next selected step.
            return null;
        }

        /// <summary>
        /// Copies the computed current controller gains as raw device values. The offset is passed
        /// on with the base index, as for every AddDeviceValueToResultList call here.
        /// </summary>
        private static void GetOutputParameterValuesCurrentController(IDevice device, int parameterOffset,
            IParameterManager parameterManager, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //Vp
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10562,
                1,
                paramStorage.u32VpStromregler,
                result);

            //Tn
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10562,
                2,
                paramStorage.u32TnStromregler,
                result);
        }

        #endregion CurrentController

        #region FieldController

        /// <summary>
        /// Same pattern as the current controller inputs but without the SkipLmUpdate branch. Lm is
        /// required here unless an earlier step produces it.
        /// </summary>
        private static string SetInputValuesFieldController(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset,
            ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                IndexId checkIndexId = new IndexId(11266 + parameterOffset, 2); //Lm
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 3); //Ls
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11266 + parameterOffset, 1); //Rr'
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Rotorwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // Reads the current controller gain pair back into the structure. With
                // CurrentController also selected, both ids are in the previous-step list, and
                // these two fields are not assigned here.
                checkIndexId = new IndexId(10562 + parameterOffset, 1); //Imod
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32VpStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(10562 + parameterOffset, 2); //Imod
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32TnStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // The stator resistance is read again even if the current controller step stored
                // it already. Both steps write the same field of the shared structure, using the
                // same input value.
                checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for field controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for field controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the field controller
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesFieldController(IDevice device, int parameterOffset,
            IParameterManager parameterManager, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //Vp
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10688,
                1,
                paramStorage.u32VPField,
                result);

            //Tn
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10688,
                2,
                paramStorage.u16TNField,
                result);
        }

        #endregion FieldController

        #region FieldWeakController

        /// <summary>
        /// The field weakening inputs overlap with the field controller fields, so when both steps
        /// run, the later assignments repeat the earlier ones with the same device values.
        /// </summary>
        private static string SetInputValuesFieldWeakController(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset,
            ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                // The measurement filter time is fixed at 250 and is not taken from the device.
                pParamStorage.u16TF_MVmeasure = 250;

                IndexId checkIndexId = new IndexId(11266 + parameterOffset, 2); //Lm
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 3); //Ls
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11266 + parameterOffset, 1); //Rr'
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Rotorwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // The rated frequency must fit UInt16, 0 to 65535 in raw device units. Anything
                // outside that range throws and is caught.
                checkIndexId = new IndexId(11265 + parameterOffset, 5); //Motor rated frequency
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for field weak controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for field weak controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the field weak controller
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesFieldWeakController(IDevice device, int parameterOffset,
            IParameterManager parameterManager, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //Vp
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10720,
                1,
                paramStorage.u32VPFieldweak,
                result);

            //Tn
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10720,
                2,
                paramStorage.u32TNFieldweak,
                result);
        }

        #endregion FieldWeakController

        #region ImaxController

        /// <summary>
        /// Six Imax inputs, each handled by the shared present, produced or missing rule. No Imax
        /// input is produced by an earlier controller step.
        /// </summary>
        private static string SetInputValuesImaxController(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset,
            ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 5); //Motor rated frequency
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 4); //Motor rated Speed
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornenndrehzahl = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // The rated current (24693, 0) is the id that GetCommonMotorParameterization fills
                // from "IN".
                checkIndexId = new IndexId(24693 + parameterOffset, 0); //I motor-rated
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32InennMot = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 3); //Ls
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 8); //Rated cos phi
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16MotornennCosphi = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for Imax controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for Imax controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the Imax controller
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesImaxController(IDevice device, int parameterOffset,
            IParameterManager parameterManager, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //Vp
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11016,
                1,
                paramStorage.u32ImaxCtrlVp,
                result);

            //Tn
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11016,
                2,
                paramStorage.u32ImaxCtrlTn,
                result);

            // The override point for field weakening is written together with the Imax gains.
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11020,
                0,
                paramStorage.s16OverridePointFieldWeak,
                result);
        }

        #endregion ImaxController

        #region FlyRestartController

        /// <summary>
        /// Flying restart inputs. The four fields it sets are shared with other steps in the same
        /// structure, so values already stored by earlier steps are overwritten with the same
        /// inputs.
        /// </summary>
        private static string SetInputValuesFlyRestartController(IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset, ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 3); //Ls
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11266 + parameterOffset, 2); //Lm
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Hauptinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 5); //Motor rated frequency
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for flying restart controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for flying restart controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the flying restart controller
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesFlyRestartController(IDevice device, int parameterOffset,
            IParameterManager parameterManager, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            // The flying restart step has a single output, so only this one field is copied back.
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11169,
                3,
                paramStorage.u16FlyingRestartTi,
                result);

        }

        #endregion FlyRestartController

        #region SpeedController

        /// <summary>
        /// Speed controller inputs. The first two ids are the current controller gains, taken from
        /// the caller when the current controller step is not selected.
        /// </summary>
        private static string SetInputValuesSpeedController(IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset, ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                IndexId checkIndexId = new IndexId(10562 + parameterOffset, 1); //Imod
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32VpStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(10562 + parameterOffset, 2); //Imod
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32TnStromregler = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // The filter time constant at (10500, 0) is stored as UInt16, so it must fit 0 to
                // 65535.
                checkIndexId = new IndexId(10500 + parameterOffset, 0); //Analog time constant
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16DrzFilterzeitkonst = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // Motor and load inertia are UInt32 raw values. The coupling at (10512, 3) further
                // down must fit a byte.
                checkIndexId = new IndexId(10512 + parameterOffset, 1); //Inertia motor
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32InertiaMotor = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(10512 + parameterOffset, 2); //Inertia load
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32InertiaLoad = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(10512 + parameterOffset, 3); //Coupling
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u8Coupling = Convert.ToByte(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for speed controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for speed controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the speed controller
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesSpeedController(IDevice device, IParameterManager parameterManager,
            int parameterOffset, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //Vp
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10496,
                1,
                paramStorage.u32VpDrehzahlregler,
                result);

            //Tn
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                10496,
                2,
                paramStorage.u16TnDrehzahlregler,
                result);
        }

        #endregion SpeedController

        #region VfcSettings

        /// <summary>
        /// Both the rated voltage and the rated frequency are required; there is no fallback to
        /// outputs of previous steps.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesVfcSettings(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            // Unlike the controller collectors, this one returns the found values in a dictionary
            // instead of writing a structure.
            int missingParameter = 0;
            Dictionary<IndexId, IParameterValue> collectedInputParameterValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 7); //Motor rated voltage
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    // Keys keep the offset, so InitializeVfcSettings looks them up with the same
                    // offset ids.
                    collectedInputParameterValues.Add(checkIndexId, parameterValue);
                }
                else
                {
                    // A missing value is counted, and the collected dictionary is still returned
                    // together with the error.
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 5); //Motor rated frequency
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    collectedInputParameterValues.Add(checkIndexId, parameterValue);
                }
                else
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                // The partial dictionary travels with the message, but
                // InitializeControllerSettings returns its own empty dictionary on error.
                return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, "Error while getting input data for VFC settings initialization: " + ex.Message);
            }

            if (0 != missingParameter)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, "Incomplete input data for VFC settings initialization");
            }

            return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, null);
        }

        /// <summary>
        /// Copies the rated voltage and frequency unchanged into the VFC reference point (11009, 1
        /// and 2).
        /// </summary>
        private void InitializeVfcSettings(IDevice device, int parameterOffset,
            Dictionary<IndexId, IParameterValue> inputParameterValueList,
            IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // Each target is written only if its source id was collected. After a successful
            // collection both sources are present.
            IndexId checkIndexId = new IndexId(11265 + parameterOffset, 7); //Motor rated voltage
            if (inputParameterValueList.ContainsKey(checkIndexId))
            {
                // Uses the scaled Value, not the raw DeviceValue, and writes it back as an
                // invariant-culture string so the result list rescales it for the target
                // parameter.
                double ratedvoltagevalue = Convert.ToDouble(inputParameterValueList[checkIndexId].Value, CultureInfo.InvariantCulture);
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11009, 1,
                    ratedvoltagevalue.ToString(CultureInfo.InvariantCulture), 1.0, outputParameterValueList);
            }

            checkIndexId = new IndexId(11265 + parameterOffset, 5); //Motor rated frequency
            if (inputParameterValueList.ContainsKey(checkIndexId))
            {
                // The frequency is read from Value with invariant culture rules, independent of
                // the regional settings, and written back through the same invariant conversion.
                double ratedfrequencyvalue = Convert.ToDouble(inputParameterValueList[checkIndexId].Value, CultureInfo.InvariantCulture);
                AddValueStringToResultList(device, parameterOffset, ParameterManager, 11009, 2,
                    ratedfrequencyvalue.ToString(CultureInfo.InvariantCulture), 1.0, outputParameterValueList);
            }
        }

        #endregion VfcSettings

        #region ProtectionSettings

        /// <summary>
        /// Only the rated speed is needed, and it must be in the input list itself.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesProtectionSettings(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            // Protection collector. It uses the same dictionary form as the VFC collector, keyed
            // by the offset id.
            int missingParameter = 0;
            Dictionary<IndexId, IParameterValue> collectedInputParameterValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 4); //Motor rated Speed
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    collectedInputParameterValues.Add(checkIndexId, parameterValue);
                }
                else
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, "Error while getting input data for protection settings initialization: " + ex.Message);
            }

            if (0 != missingParameter)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, "Incomplete input data for protection settings initialization");
            }

            return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, null);
        }

        /// <summary>
        /// Computes the speed limit from the scaled rated speed and adds the fixed value. Both
        /// entries go into the dictionary the caller passes in.
        /// </summary>
        private void InitializeProtectionSettings(IDevice device, int parameterOffset,
            Dictionary<IndexId, IParameterValue> inputParameterValueList,
            IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // The key includes the offset, matching how SetInputValuesProtectionSettings stored
            // it.
            IndexId checkIndexId = new IndexId(11265 + parameterOffset, 4); //Motor rated Speed
            // The indexer throws if the key is absent. It is reached only after
            // SetInputValuesProtectionSettings has confirmed the rated speed is present.
            double motorratedspeedvalue = Convert.ToDouble(inputParameterValueList[checkIndexId].Value, CultureInfo.InvariantCulture);
            // The limit is 1.5 times the rated speed in the displayed unit. For example, 1460
            // gives 2190.
            AddValueStringToResultList(device, parameterOffset, ParameterManager, 24704, 0,
                motorratedspeedvalue.ToString(CultureInfo.InvariantCulture), 1.5, outputParameterValueList);

            // Always set to the fixed value 150, independent of the motor data.
            AddValueStringToResultList(device, parameterOffset, ParameterManager, 24691, 0, "150", 1.0, outputParameterValueList);
        }

        #endregion ProtectionSettings

        #region SlvcController

        /// <summary>
        /// SLVC inputs. Besides the structure fields, the method derives u8ZpMotor from rated
        /// frequency and rated speed before the native call.
        /// </summary>
        private static string SetInputValuesSlvcController(IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset, ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 3); //Ls
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Streuinduktivitaet = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 5); //Motor rated frequency
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornennfrequenz = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11265 + parameterOffset, 7); //Motorrated Voltage
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornennspannung = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // A missing rated speed leaves the field at its default. If that default is zero,
                // the division below gives infinity or NaN, and the conversion error message is
                // returned instead of the incomplete one.
                checkIndexId = new IndexId(11265 + parameterOffset, 4); //Motor rated Speed
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u16Motornenndrehzahl = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                // Derives the pole pair count from the rated frequency in tenths of a hertz and
                // the rated speed. For example, 500 * 0.1 * 60 / 1500 = 2.0.
                double polepairs = pParamStorage.u16Motornennfrequenz * 0.1 * 60 / (double)pParamStorage.u16Motornenndrehzahl;
                // Truncation toward zero. With 50.0 Hz and 1460 rpm, 500 * 0.1 * 60 / 1460 is
                // about 2.05, which truncates to 2.
                double intpolepairs = Math.Truncate(polepairs);

                // Rounds up only when the fraction is at least 0.95; anything below is truncated.
                // So 1.96 becomes 2, while 1.90 stays 1.
                if ((polepairs - intpolepairs) >= 0.95)
                {
                    // For example, 2980 rpm at 50.0 Hz gives about 1.007, which stays 1, while
                    // 1530 rpm gives about 1.96 and becomes 2.
                    ++intpolepairs;
                }

                // Convert.ToByte throws for values above 255 or for NaN. The surrounding catch
                // turns that into an error message.
                pParamStorage.u8ZpMotor = Convert.ToByte(intpolepairs);
            }
            catch (Exception ex)
            {
                return "Error while setting input data for SLVC controller calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for SLVC controller calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the Slvc controller
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesSlvcController(IDevice device, IParameterManager parameterManager,
            int parameterOffset, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //Vp
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11072,
                1,
                paramStorage.u32SlvcVp,
                result);

            //Tn
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11072,
                2,
                paramStorage.u32SlvcTn,
                result);
        }

        #endregion SlvcController

        #region FixBoost

        /// <summary>
        /// Fixed boost inputs. The reference voltage (11009, 1) can be produced by the VFC step
        /// when that flag is selected.
        /// </summary>
        private static string SetInputValuesFixBoost(IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset, ref CalculationStructureI500 pParamStorage, IList<IndexId> outputIndexIdListOfPreviousSteps)
        {
            int missingParameter = 0;
            try
            {
                IndexId checkIndexId = new IndexId(11265 + parameterOffset, 2); //Rsref
                IParameterValue parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32Staenderwiderstand = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(24693 + parameterOffset, 0); //I motor-rated
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    pParamStorage.u32InennMot = Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }

                checkIndexId = new IndexId(11009 + parameterOffset, 1); //Voltage scaling
                parameterValue = GetParameterValueWithIndexId(inputParameterValueList, checkIndexId);
                if (null != parameterValue)
                {
                    // Stored as UInt16, so the reference voltage must fit 0 to 65535 in device
                    // units.
                    pParamStorage.u16Bezugsspannung = Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                }
                else if (!ParameterIsOutputOfPreviousStep(outputIndexIdListOfPreviousSteps, checkIndexId))
                {
                    ++missingParameter;
                }
            }
            catch (Exception ex)
            {
                return "Error while setting input data for Fix Boost calculation: " + ex.Message;
            }

            if (0 != missingParameter)
            {
                return "Incomplete input data for Fix Boost calculation";
            }

            return null;
        }

        /// <summary>
        /// Gets the variable calculation of the Fix Boost
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        private static void GetOutputParameterValuesFixBoost(IDevice device, IParameterManager parameterManager,
            int parameterOffset, ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            // The output is a byte field in the structure, passed on as the raw device value.
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11026,
                1,
                paramStorage.u8minVoltageFixed,
                result);
        }

        #endregion FixBoost

        #region generic ControllerMethods

        /// <summary>
        /// Fills one calculation structure for all selected controllers. The order here is fixed:
        /// each step may rely on index ids that earlier steps will produce, and those ids are added
        /// to outputIndexIdListOfPreviousSteps after every step. The first error skips all later
        /// steps, but the structure is still returned. Callers must check errorMessage.
        /// </summary>
        private static CalculationStructureI500 GetDataStructureControllerSettingsExtern(IDevice device,
            IEnumerable<IParameterValue> inputParameterValueList,
            int parameterOffset,
            InitializationFlags initializationFlags,
            out string errorMessage, List<IndexId> outputIndexIdListOfPreviousSteps)
        {
            // Null until a step fails. Each later step is guarded by this value.
            errorMessage = null;

            // One structure collects the inputs of all selected steps, because a single native
            // call receives it.
            CalculationStructureI500 paramStorage = new CalculationStructureI500();
            // A flag counts as set only when all of its bits are present in initializationFlags.
            // The same test works for a flag value that spans several bits.
            if ((int)InitializationFlags.CurrentController == ((int)initializationFlags & (int)InitializationFlags.CurrentController))
            {
                errorMessage = SetInputValuesCurrentController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps, initializationFlags);
                // The outputs are registered even when this step reported an error, but later
                // steps do not run in that case.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListCurrentController(device), parameterOffset));
            }
            // Field controller inputs can rely on the current controller ids registered just
            // above.
            if (null == errorMessage && (int)InitializationFlags.FieldController == ((int)initializationFlags & (int)InitializationFlags.FieldController))
            {
                errorMessage = SetInputValuesFieldController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldController, parameterOffset));
            }
            if (null == errorMessage && (int)InitializationFlags.FieldWeakController == ((int)initializationFlags & (int)InitializationFlags.FieldWeakController))
            {
                errorMessage = SetInputValuesFieldWeakController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldWeakController, parameterOffset));
            }
            if (null == errorMessage && (int)InitializationFlags.IMaxController == ((int)initializationFlags & (int)InitializationFlags.IMaxController))
            {
                errorMessage = SetInputValuesImaxController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListImaxController, parameterOffset));
            }
            if (null == errorMessage && (int)InitializationFlags.FlyRestartController == ((int)initializationFlags & (int)InitializationFlags.FlyRestartController))
            {
                errorMessage = SetInputValuesFlyRestartController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFlyRestartController, parameterOffset));
            }
            if (null == errorMessage && (int)InitializationFlags.SpeedController == ((int)initializationFlags & (int)InitializationFlags.SpeedController))
            {
                errorMessage = SetInputValuesSpeedController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset));
            }
            if (null == errorMessage && (int)InitializationFlags.SlvcController == ((int)initializationFlags & (int)InitializationFlags.SlvcController))
            {
                errorMessage = SetInputValuesSlvcController(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                // The SLVC step registers the speed controller output list here, not the SLVC one.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset));
            }
            // Fixed boost can accept a missing (11009, 1) because InitializeControllerSettings
            // passes in the VFC outputs before calling this method.
            if (null == errorMessage && (int)InitializationFlags.FixBoost == ((int)initializationFlags & (int)InitializationFlags.FixBoost))
            {
                errorMessage = SetInputValuesFixBoost(inputParameterValueList, parameterOffset, ref paramStorage, outputIndexIdListOfPreviousSteps);
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFixBoost, parameterOffset));
            }

            // Returned even when errorMessage is set. In that case, the fields assigned before the
            // failure hold only input values.
            return paramStorage;
        }

        /// <summary>
        /// Loads the native calculation library next to the entry assembly, calls
        /// "CalculateControllerValues" on the shared structure and unloads the library again. Every
        /// early exit returns 1 and sets errorMessage. Callers decide success from errorMessage
        /// alone, not from the returned byte.
        /// </summary>
        private static byte InitializeControllerSettingsExtern(ref CalculationStructureI500 paramStorage, InitializationFlags initializationFlags, out string errorMessage)
        {
            // Starts at 1, so every early return reports a non-zero byte. Only a completed native
            // call replaces it.
            byte result = 1;
            errorMessage = null;

            // The library is looked for beside the entry executable of the running process, not
            // beside this assembly.
            string dllDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // Path.GetDirectoryName returns null for a root path, and that case gets its own
            // message.
            if (dllDirectory == null)
            {
                errorMessage = "Error while determining directory for calculation Dll.";
                return result;
            }

            // A missing file is reported with its full path before any load is attempted.
            string pathToDll = Path.Combine(dllDirectory, "Device.i500.Calculations.dll");
            if (!File.Exists(pathToDll))
            {
                errorMessage = string.Format(CultureSettings.Language, "Calculation DLL not found: {0}", pathToDll);
                return result;
            }

            IntPtr pDll;
            try
            {
                // NativeMethods wraps the platform loader. A successful run releases the handle
                // through FreeLibrary at the end.
                pDll = NativeMethods.LoadLibrary(pathToDll);
            }
            catch (Exception ex)
            {
                // Load exceptions are turned into a message that includes the path.
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}",
                    "Error while loading calculation Dll:", ex.Message, pathToDll);
                return result;
            }

            // LoadLibrary reports failure with a zero handle rather than an exception, so both
            // checks are needed.
            if (pDll.ToInt64().Equals(0))
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "pDll is 0.", pathToDll);
                return result;
            }

            IntPtr pFunction;
            try
            {
                // Looks up the export by its exact name. A library without this export yields the
                // zero-pointer case below.
                pFunction = NativeMethods.GetProcAddress(pDll, "CalculateControllerValues");
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}",
                    "Error while getting function pointer in calculation Dll:", ex.Message, pathToDll);
                return result;
            }

            // GetProcAddress also reports a missing export with a zero pointer.
            if (pFunction.ToInt64().Equals(0))
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "pFunction is 0.", pathToDll);
                return result;
            }

            // The initialization flags go to the native function unchanged as a bit mask. The
            // managed flag values and the native controller selection bits therefore have to stay
            // in step.
            int controllerSelection = (int)initializationFlags;
            Delegate gdpff;
            try
            {
                // Wraps the raw pointer in the delegate type whose signature and Cdecl convention
                // are declared at the end of the class.
                gdpff = Marshal.GetDelegateForFunctionPointer(pFunction,
                    typeof(CalculateControllerValuesFunction));
            }
            catch (Exception ex)
            {
                // Messages from here on include the library handle and the function pointer for
                // diagnosis.
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while getting delegate for function pointer in calculation Dll.", ex.Message, pDll, pFunction);
                return result;
            }

            // The as cast gives null for a delegate of another type, which is reported separately
            // below.
            var calculateControllerValuesFunction = gdpff as CalculateControllerValuesFunction;

            if (null == calculateControllerValuesFunction)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while casting delegate for function in calculation Dll.", "Casting delegate function pointer failed.", pDll, pFunction);
                return result;
            }

            try
            {
                // Passes the structure by reference, so on return paramStorage holds the native
                // results. The byte the function returns is kept in result.
                result = calculateControllerValuesFunction(ref paramStorage, controllerSelection);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "Error while calling function in calculation Dll.", ex.Message);
                return result;
            }

            // The library is freed only after a successful call. The exits taken when the call
            // throws return before reaching this point.
            try
            {
                NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "Error while calling FreeLibrary for calculation Dll.", ex.Message);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Writes the gains back only for the selected flags. It must use the same flags as the
        /// native call, because fields of unselected controllers were not computed.
        /// </summary>
        private static void EvaluateDataStructureControllerSettingsExtern(IDevice device, int parameterOffset,
            InitializationFlags initializationFlags,
            ref CalculationStructureI500 paramStorage,
            IDictionary<ParameterId, IResult<object, IParameterValue>> outputParameterValueList)
        {
            // Resolved from the service locator here rather than taken from the injected
            // IIndexParameterManager, because the Get…Output methods take this interface.
            var parameterManager = SystemManager.GetService<IParameterManager>();

            // The flag tests mirror GetDataStructureControllerSettingsExtern, so each gain set is
            // copied only for the steps that were requested.
            if ((int)InitializationFlags.CurrentController == ((int)initializationFlags & (int)InitializationFlags.CurrentController))
            {
                GetOutputParameterValuesCurrentController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.FieldController == ((int)initializationFlags & (int)InitializationFlags.FieldController))
            {
                GetOutputParameterValuesFieldController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.FieldWeakController == ((int)initializationFlags & (int)InitializationFlags.FieldWeakController))
            {
                GetOutputParameterValuesFieldWeakController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.IMaxController == ((int)initializationFlags & (int)InitializationFlags.IMaxController))
            {
                GetOutputParameterValuesImaxController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.FlyRestartController == ((int)initializationFlags & (int)InitializationFlags.FlyRestartController))
            {
                GetOutputParameterValuesFlyRestartController(device, parameterOffset, parameterManager, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.SpeedController == ((int)initializationFlags & (int)InitializationFlags.SpeedController))
            {
                // The speed, SLVC and fixed boost output methods take the manager before the
                // offset, unlike the others.
                GetOutputParameterValuesSpeedController(device, parameterManager, parameterOffset, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.SlvcController == ((int)initializationFlags & (int)InitializationFlags.SlvcController))
            {
                GetOutputParameterValuesSlvcController(device, parameterManager, parameterOffset, ref paramStorage, outputParameterValueList);
            }
            if ((int)InitializationFlags.FixBoost == ((int)initializationFlags & (int)InitializationFlags.FixBoost))
            {
                GetOutputParameterValuesFixBoost(device, parameterManager, parameterOffset, ref paramStorage, outputParameterValueList);
            }
        }

        /// <summary>
        /// Gets the input parameters required for initialization of the selected controller settings.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="initializationFlags">Flags determining the controller settings that shall be initialized.</param>
        /// <returns></returns>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersControllerSettingsInitialization(IDevice device, int parameterOffset, InitializationFlags initializationFlags)
        {
            // Collects the device parameters the caller has to read before calling
            // InitializeControllerSettings with the same flags.
            Dictionary<ParameterId, IParameter> result = new Dictionary<ParameterId, IParameter>();

            IList<IndexId> inputIndexIdList;
            // Grows step by step as in InitializeControllerSettings, so the same ids are treated
            // as produced in both places.
            List<IndexId> outputIndexIdListOfPreviousSteps = new List<IndexId>();
            // Sums the counts returned by each GetParameterFromIndexIdList call across all
            // selected steps.
            int missingParameter = 0;

            // The step order matches InitializeControllerSettings. That way an input produced by
            // an earlier selected step is removed from the list the device must supply.
            if ((int)InitializationFlags.ProtectionSettings == ((int)initializationFlags & (int)InitializationFlags.ProtectionSettings))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListProtectionSettings, parameterOffset);
                // With no earlier step registered yet, the reduction has nothing to remove.
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset));
            }

            if ((int)InitializationFlags.VfcSettings == ((int)initializationFlags & (int)InitializationFlags.VfcSettings))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListVfcSettings, parameterOffset);
                // The VFC inputs are rated voltage and rated frequency, which protection does not
                // produce, so the reduction removes nothing with these tables.
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset));
            }

            if ((int)InitializationFlags.CurrentController == ((int)initializationFlags & (int)InitializationFlags.CurrentController))
            {
                // The SkipLmUpdate filter compares base ids, so it runs before the offset is
                // applied.
                inputIndexIdList = GetCurrentControllerInputIndexIdListFilteredByInitializationFlags(InputIndexIdListCurrentController, initializationFlags);
                inputIndexIdList = GetIndexIdListWithOffset(inputIndexIdList, parameterOffset);
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                // Registering the current controller outputs removes (10562, 1) and (10562, 2)
                // from the field and speed controller requests below.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListCurrentController(device), parameterOffset));
            }
            if ((int)InitializationFlags.FieldController == ((int)initializationFlags & (int)InitializationFlags.FieldController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListFieldController, parameterOffset);
                // For example, with CurrentController and FieldController selected, only four of
                // the six field controller ids are requested from the device.
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldController, parameterOffset));
            }
            if ((int)InitializationFlags.FieldWeakController == ((int)initializationFlags & (int)InitializationFlags.FieldWeakController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListFieldWeakController, parameterOffset);
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFieldWeakController, parameterOffset));
            }
            if ((int)InitializationFlags.IMaxController == ((int)initializationFlags & (int)InitializationFlags.IMaxController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListImaxController, parameterOffset);
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListImaxController, parameterOffset));
            }
            if ((int)InitializationFlags.FlyRestartController == ((int)initializationFlags & (int)InitializationFlags.FlyRestartController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListFlyRestartController, parameterOffset);
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFlyRestartController, parameterOffset));
            }
            if ((int)InitializationFlags.SpeedController == ((int)initializationFlags & (int)InitializationFlags.SpeedController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListSpeedController, parameterOffset);
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset));
            }
            if ((int)InitializationFlags.SlvcController == ((int)initializationFlags & (int)InitializationFlags.SlvcController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListSlvcController, parameterOffset);
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset));
            }
            if ((int)InitializationFlags.FixBoost == ((int)initializationFlags & (int)InitializationFlags.FixBoost))
            {
                inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListFixBoost, parameterOffset);
                // With VfcSettings selected, (11009, 1) was registered above and is dropped here,
                // leaving two fixed boost ids.
                inputIndexIdList = ReduceIndexIdListByUsingOutputsOfPreviousSteps(inputIndexIdList, outputIndexIdListOfPreviousSteps);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListFixBoost, parameterOffset));
            }

            if (0 < missingParameter)
            {
                // The partial dictionary is returned with a message such as "3 errors".
                return new Result<IDictionary<ParameterId, IParameter>>(result, missingParameter.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }

        /// <summary>
        /// Drops (11266, 2) from the current controller inputs when SkipLmUpdate is set. The
        /// comparison uses the ids before the parameter offset is added, so the offset must be
        /// applied after this filter, as the caller does.
        /// </summary>
        private static IList<IndexId> GetCurrentControllerInputIndexIdListFilteredByInitializationFlags(IEnumerable<IndexId> indexIdList, InitializationFlags initializationFlags)
        {
            // A new list is built, so the static table passed in is not changed.
            List<IndexId> filteredList = new List<IndexId>();
            foreach (IndexId indexId in indexIdList)
            {
                // The flag test is repeated for each entry, but it only affects the one base id
                // (11266, 2).
                if ((int)InitializationFlags.SkipLmUpdate == ((int)initializationFlags & (int)InitializationFlags.SkipLmUpdate) &&
                    (11266 == indexId.Index && 2 == indexId.SubIndex))
                {
                    continue;
                }
                filteredList.Add(indexId);
            }

            return filteredList;
        }

        /// <summary>
        ///  Initializes the selected controller settings..
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="initializationFlags">Flags determining the controller settings that shall be initialized.</param>
        /// <param name="inputParameterValueList">The input parameter value list.</param>
        /// <param name="motorDescription">The motor description.</param>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
            InitializeControllerSettings(IDevice device, int parameterOffset, InitializationFlags initializationFlags, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            string errorMessage;

            // Returned while still empty on every error path, so no partial settings leave this
            // method when it fails.
            var outputParameterValueList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Device not specified.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Input parameter value list is not specified");
            }

            // Starts empty and receives the outputs of the managed steps before it is handed to
            // the native input collection.
            List<IndexId> outputIndexIdListOfPreviousSteps = new List<IndexId>();
            // Accumulates all results of this call. Protection and VFC values go in first, and
            // controller gains are added after the native call.
            Dictionary<ParameterId, IResult<object, IParameterValue>> newOutputParameterValueList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();
            // Protection and VFC settings are computed in managed code first. Their output ids are
            // then passed on, so the native steps accept those values as produced by a previous
            // step.
            if ((int)InitializationFlags.ProtectionSettings == ((int)initializationFlags & (int)InitializationFlags.ProtectionSettings))
            {
                IResult<Dictionary<IndexId, IParameterValue>> dataPreparation = SetInputValuesProtectionSettings(inputParameterValueList, parameterOffset);
                if (dataPreparation.HasError)
                {
                    return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList, dataPreparation.ErrorObject);
                }
                // Values are read from the collected dictionary, whose keys include the offset.
                InitializeProtectionSettings(device, parameterOffset, dataPreparation.ResultObject, newOutputParameterValueList);

                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset));
            }
            if ((int)InitializationFlags.VfcSettings == ((int)initializationFlags & (int)InitializationFlags.VfcSettings))
            {
                IResult<Dictionary<IndexId, IParameterValue>> dataPreparation = SetInputValuesVfcSettings(inputParameterValueList, parameterOffset);
                if (dataPreparation.HasError)
                {
                    // Returning the empty dictionary here also drops any protection values already
                    // computed in this call.
                    return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList, dataPreparation.ErrorObject);
                }
                InitializeVfcSettings(device, parameterOffset, dataPreparation.ResultObject, newOutputParameterValueList);

                // From here on, fixed boost treats (11009, 1) as produced rather than missing.
                outputIndexIdListOfPreviousSteps.AddRange(GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset));
            }

            // The returned structure is only valid when errorMessage is empty, which is checked
            // right below.
            CalculationStructureI500 paramStorage = GetDataStructureControllerSettingsExtern(device, inputParameterValueList, parameterOffset, initializationFlags,
                out errorMessage, outputIndexIdListOfPreviousSteps);

            // An incomplete or unconvertible input aborts before the library is loaded.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    errorMessage);
            }

            // With debug tracing on, the structure is written to XML before and after the native
            // call, for comparison.
            ITracing tracing = SystemManager.GetTracing(typeof(MotorCommissioningi500));
            // Tracing is looked up on each call. With debug tracing off, no files are written.
            if (tracing != null && tracing.IsDebugEnabled)
            {
                // Dumps the structure before the call. The file name is fixed, so each run
                // replaces the previous dump.
                Export(paramStorage, "InitializeControllerSettingsInput.xml");
            }

            // The returned byte is not evaluated here; failure is detected only through
            // errorMessage.
            InitializeControllerSettingsExtern(ref paramStorage, initializationFlags, out errorMessage);

            // Written even when the native call failed, so the dump shows the state the structure
            // was left in.
            if (tracing != null && tracing.IsDebugEnabled)
            {
                Export(paramStorage, "InitializeControllerSettingsOutput.xml");
            }

            // Library or call failures end here, and the protection and VFC values are dropped
            // with the empty dictionary.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    errorMessage);
            }

            // The new outputs go into the same dictionary that already holds the protection and
            // VFC values, so one result carries all selected settings.
            EvaluateDataStructureControllerSettingsExtern(device, parameterOffset, initializationFlags, ref paramStorage, newOutputParameterValueList);

            // Success returns the combined dictionary, not the empty one created at the start.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(newOutputParameterValueList, null);
        }

        /// <summary>
        /// Gets the output parameters required for initialization of the selected controller settings.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="initializationFlags">Flags determining the controller settings that shall be initialized.</param>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersControllerSettingsInitialization(IDevice device, int parameterOffset, InitializationFlags initializationFlags)
        {
            Dictionary<ParameterId, IParameter> result = new Dictionary<ParameterId, IParameter>();

            // Holds output ids despite its name. Each id is resolved against the device in the
            // same way as an input.
            IList<IndexId> inputIndexIdList;
            // Counts the output parameters the device does not have, summed across the selected
            // steps.
            int missingParameter = 0;

            // Lists the parameters each selected step writes. FixBoost has no entry here, so its
            // output (11026, 1) is not reported.
            if ((int)InitializationFlags.ProtectionSettings == ((int)initializationFlags & (int)InitializationFlags.ProtectionSettings))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListProtectionSettings, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.VfcSettings == ((int)initializationFlags & (int)InitializationFlags.VfcSettings))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListVfcSettings, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.CurrentController == ((int)initializationFlags & (int)InitializationFlags.CurrentController))
            {
                // Uses the same list helper as the input method, so both sides agree on the
                // current controller outputs.
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListCurrentController(device), parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.FieldController == ((int)initializationFlags & (int)InitializationFlags.FieldController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListFieldController, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.FieldWeakController == ((int)initializationFlags & (int)InitializationFlags.FieldWeakController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListFieldWeakController, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.IMaxController == ((int)initializationFlags & (int)InitializationFlags.IMaxController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListImaxController, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.FlyRestartController == ((int)initializationFlags & (int)InitializationFlags.FlyRestartController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListFlyRestartController, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.SpeedController == ((int)initializationFlags & (int)InitializationFlags.SpeedController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListSpeedController, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }
            if ((int)InitializationFlags.SlvcController == ((int)initializationFlags & (int)InitializationFlags.SlvcController))
            {
                inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListSlvcController, parameterOffset);
                missingParameter += GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            }

            // A device that lacks some outputs still gets the found ones back, with the count
            // given in the message.
            if (0 < missingParameter)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(result, missingParameter.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }

        #endregion generic ControllerMethods

        #endregion ControllerSettings

        #region MotorParameterEstimation

        /// <summary>
        /// Gets the data structure motor parameter estimation.
        /// </summary>
        /// <param name="inputParameterValueList">The input parameter value list.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        private static CalculationStructureI500 GetDataStructureMotorParameterEstimation(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset, out string errorMessage)
        {
            // A fresh structure per call, so values from an earlier estimation never carry over.
            CalculationStructureI500 paramStorage = new CalculationStructureI500();

            // Unlike the controller path, there is no previous-step list, so every estimation
            // input has to be in the caller's values.
            errorMessage = SetInputValuesMotorParameterEstimation(inputParameterValueList, parameterOffset, ref paramStorage);
            return paramStorage;
        }

        /// <summary>
        /// Sets the input values motor parameter estimation.
        /// </summary>
        /// <param name="inputParameterValueList">The input parameter value list.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="pParamStorage">The p param storage.</param>
        /// <returns></returns>
        private static string SetInputValuesMotorParameterEstimation(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset, ref CalculationStructureI500 pParamStorage)
        {
            // The counter starts at the number of expected inputs and drops by one per matching
            // value. A duplicated id in the input list is therefore counted twice.
            int missingParameter = InputIndexIdListMotorParameterEstimation.Count;
            try
            {
                // Walks the caller's values once. Values for ids outside the estimation list are
                // ignored.
                foreach (IParameterValue parameterValue in inputParameterValueList)
                {
                    // Values without a parameter, or with an id that is not an IndexId, are
                    // skipped and do not affect the counter.
                    if (parameterValue.Parameter != null)
                    {
                        IndexId checkIndexId = parameterValue.Parameter.Id as IndexId;
                        if (null != checkIndexId)
                        {
                            // Ids are matched after subtracting the offset, so the same code
                            // serves every offset instance.
                            if (checkIndexId.Index - parameterOffset == 11265 && checkIndexId.SubIndex == 4)
                            {
                                // For example, with offset 100 the value for (11365, 4) matches
                                // the base id (11265, 4) and fills the rated speed.
                                pParamStorage.u16Motornenndrehzahl =
                                    Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 11265 && checkIndexId.SubIndex == 6)
                            {
                                pParamStorage.u16Motornennleistung =
                                    Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 11265 && checkIndexId.SubIndex == 7)
                            {
                                pParamStorage.u16Motornennspannung =
                                    Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 11265 && checkIndexId.SubIndex == 5)
                            {
                                pParamStorage.u16Motornennfrequenz =
                                    Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 24693 && checkIndexId.SubIndex == 0)
                            {
                                // The rated current is the only UInt32 input here. The control
                                // variant further down must fit a byte.
                                pParamStorage.u32InennMot =
                                    Convert.ToUInt32(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 11265 && checkIndexId.SubIndex == 8)
                            {
                                pParamStorage.u16MotornennCosphi =
                                    Convert.ToUInt16(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 11264 && checkIndexId.SubIndex == 0)
                            {
                                pParamStorage.u8AuswahlRegelung =
                                    Convert.ToByte(parameterValue.DeviceValue, CultureInfo.InvariantCulture);
                                --missingParameter;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failed conversion ends the loop, so later values are not examined.
                return "Error while setting input data for motor parameter estimation: " + ex.Message;
            }

            // Seven expected values leave zero. One missing value gives 1, and all seven plus one
            // duplicate give -1; both cases are reported as incomplete.
            if (0 != missingParameter)
            {
                return "Incomplete input data for motor parameter estimation";
            }

            return null;
        }

        /// <summary>
        /// Calls the estimation.
        /// </summary>
        /// <param name="paramStorage">The param storage.</param>
        /// <returns></returns>
        private static byte CallEstimation(ref CalculationStructureI500 paramStorage, out string errorMessage)
        {
            // Follows the same sequence as InitializeControllerSettingsExtern: load, look up, call
            // and free. Here the export is "EstimateMotorParameters" and no selection argument is
            // passed.
            byte result = 1;
            errorMessage = null;

            // Same directory rule as for the controller call: the library has to sit beside the
            // process's entry executable.
            string dllDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (dllDirectory == null)
            {
                errorMessage = "Error while determining directory for calculation Dll.";
                return result;
            }

            string pathToDll = Path.Combine(dllDirectory, "Device.i500.Calculations.dll");
            if (!File.Exists(pathToDll))
            {
                errorMessage = string.Format(CultureSettings.Language, "Calculation DLL not found: {0}", pathToDll);
                return result;
            }

            IntPtr pDll;
            try
            {
                // The handle is requested on each estimation call and released by the FreeLibrary
                // step at the end.
                pDll = NativeMethods.LoadLibrary(pathToDll);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}",
                    "Error while loading calculation Dll:", ex.Message, pathToDll);
                return result;
            }

            if (pDll.ToInt64().Equals(0))
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "pDll is 0.", pathToDll);
                return result;
            }

            IntPtr pFunction;
            try
            {
                // A library without this export gives a zero pointer and the message below.
                pFunction = NativeMethods.GetProcAddress(pDll, "EstimateMotorParameters");
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\n\n{2}",
                    "Error while getting function pointer in calculation Dll:", ex.Message, pathToDll);
                return result;
            }

            if (pFunction.ToInt64().Equals(0))
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "pFunction is 0.", pathToDll);
                return result;
            }

            Delegate gdpff;
            try
            {
                gdpff = Marshal.GetDelegateForFunctionPointer(pFunction,
                    typeof(EstimateMotorParametersFunction));
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while getting delegate for function pointer in calculation Dll.", ex.Message, pDll, pFunction);
                return result;
            }

            var estimateMotorParametersFunction = gdpff as EstimateMotorParametersFunction;

            if (null == estimateMotorParametersFunction)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}\npDll={2}\npFunction={3}",
                    "Error while casting delegate for function in calculation Dll.", "Casting delegate function pointer failed.", pDll, pFunction);
                return result;
            }

            try
            {
                // The estimation reads the nameplate fields and writes the estimated values into
                // the same structure.
                result = estimateMotorParametersFunction(ref paramStorage);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "Error while calling function in calculation Dll.", ex.Message);
                return result;
            }

            try
            {
                NativeMethods.FreeLibrary(pDll);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(CultureSettings.RegionalSettings, "{0}\n{1}",
                    "Error while calling FreeLibrary for calculation Dll.", ex.Message);
                return result;
            }

            return result;
        }

        /// <summary>
        /// Gets the output parameter estimation.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="parameterManager">The parameter manager.</param>
        /// <param name="paramStorage">The param storage.</param>
        /// <param name="result">The result.</param>
        private static void GetOutputParameterEstimation(IDevice device, int parameterOffset, IParameterManager parameterManager, ref CalculationStructureI500 paramStorage, IDictionary<ParameterId, IResult<object, IParameterValue>> result)
        {
            //MotorRatedTorque
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                24694,
                0,
                paramStorage.u32MnennMot,
                result);

            //Reference voltage
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11009,
                1,
                paramStorage.u16Bezugsspannung,
                result);

            //Reference fequency
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11009,
                2,
                paramStorage.u16Bezugsfrequenz,
                result);

            //StatorResistance
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11265,
                2,
                paramStorage.u32Staenderwiderstand,
                result);

            //LeakageInductance
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11265,
                3,
                paramStorage.u32Streuinduktivitaet,
                result);

            //RotorResistance
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11266,
                1,
                paramStorage.u32Rotorwiderstand,
                result);

            //Hauptinduktivitaet
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11266,
                2,
                paramStorage.u32Hauptinduktivitaet,
                result);

            //u16Magnetisierungsstrom
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11266,
                3,
                paramStorage.u16Magnetisierungsstrom,
                result);

            //EMKKonstante
            AddDeviceValueToResultList(
                device,
                parameterOffset,
                parameterManager,
                11267,
                1,
                paramStorage.u32EmkKonstante,
                result);
        }

        /// <summary>
        /// Evaluates the data structure motor parameter estimation.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="paramStorage">The param storage.</param>
        private static Dictionary<ParameterId, IResult<object, IParameterValue>> EvaluateDataStructureMotorParameterEstimation(
            IDevice device, int parameterOffset, ref CalculationStructureI500 paramStorage)
        {
            // Uses the service-located IParameterManager, like the controller evaluation does.
            var parameterManager = SystemManager.GetService<IParameterManager>();

            // A new dictionary, so the estimation results are kept apart from the values of other
            // steps.
            var outputValueList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            GetOutputParameterEstimation(device, parameterOffset, parameterManager, ref paramStorage, outputValueList);

            return outputValueList;
        }

        /// <summary>
        /// Gets the input parameters required for the motor parameter estimation.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMotorParameterEstimation(IDevice device, int parameterOffset)
        {
            var result = new Dictionary<ParameterId, IParameter>();

            // All listed inputs must exist on the device; each missing one is counted as an error.
            IList<IndexId> inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListMotorParameterEstimation, parameterOffset);

            // Counts the estimation inputs the device lacks. The found ones are still returned.
            int errors = GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            if (errors != 0)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(result, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }

        /// <summary>
        /// Estimates the motor parameters.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="inputParameterValueList">The input parameter value list.</param>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
            EstimateMotorParameters(IDevice device, int parameterOffset, IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            // Each early return yields this dictionary while it is still empty, together with a
            // message.
            var outputParameterValueList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Device not specified.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Input parameter value list is not specified");
            }

            string errorMessage;
            // Input collection fills a new structure. A non-empty message means the input was
            // incomplete or could not be converted.
            CalculationStructureI500 paramStorage = GetDataStructureMotorParameterEstimation(inputParameterValueList, parameterOffset, out errorMessage);

            if (!string.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    errorMessage);
            }

            // The input and output dumps use fixed names that differ from the controller dump
            // names.
            ITracing tracing = SystemManager.GetTracing(typeof(MotorCommissioningi500));
            if (tracing != null && tracing.IsDebugEnabled)
            {
                Export(paramStorage, "EstimateMotorParametersInput.xml");
            }

            // As with the controller call, only errorMessage decides whether the estimated values
            // are used.
            CallEstimation(ref paramStorage, out errorMessage);

            // Dumped even if the native call failed.
            if (tracing != null && tracing.IsDebugEnabled)
            {
                Export(paramStorage, "EstimateMotorParametersOutput.xml");
            }

            // No estimated value is returned if loading or calling the library failed.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    errorMessage);
            }

            // The outputs include the rated torque, the VFC reference point and the equivalent
            // circuit values, and they overwrite any values taken from the motor description.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(
                EvaluateDataStructureMotorParameterEstimation(device, parameterOffset, ref paramStorage), null);
        }

        /// <summary>
        /// Gets the output parameters required for the motor parameter estimation.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersMotorParameterEstimation(IDevice device, int parameterOffset)
        {
            Dictionary<ParameterId, IParameter> result = new Dictionary<ParameterId, IParameter>();

            IList<IndexId> inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListMotorParameterEstimation, parameterOffset);

            // Resolves all nine output ids. Each missing one adds to the count.
            int missingParameter = GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            if (0 < missingParameter)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(result, missingParameter.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }

        #endregion MotorParameterEstimation

        #region MonitoringSettings

        /// <summary>
        /// Unlike the VFC and protection collectors, values are matched by subtracting the offset
        /// from the caller's ids.
        /// </summary>
        private static IResult<Dictionary<IndexId, IParameterValue>> SetInputValuesMonitoringSettings(IEnumerable<IParameterValue> inputParameterValueList, int parameterOffset)
        {
            // Works the same way as the estimation input collector. A duplicated id throws on Add,
            // and the catch below reports that as an error.
            int missingParameter = InputIndexIdListMonitoringSettings.Count;
            Dictionary<IndexId, IParameterValue> collectedInputParameterValues = new Dictionary<IndexId, IParameterValue>();
            try
            {
                // Each value is tested against all four ids, and an id can match at most one
                // branch.
                foreach (IParameterValue parameterValue in inputParameterValueList)
                {
                    // Entries without a parameter, or with an id that is not an IndexId, are
                    // ignored.
                    if (parameterValue.Parameter != null)
                    {
                        IndexId checkIndexId = parameterValue.Parameter.Id as IndexId;
                        if (null != checkIndexId)
                        {
                            if (checkIndexId.Index - parameterOffset == 11272 && checkIndexId.SubIndex == 0)
                            {
                                // Keys are stored without the offset. The lookups in
                                // InitializeMonitoringSettingsIntern therefore use the base ids.
                                collectedInputParameterValues.Add(new IndexId(checkIndexId.Index - parameterOffset, checkIndexId.SubIndex), parameterValue);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 11265 && checkIndexId.SubIndex == 4)
                            {
                                collectedInputParameterValues.Add(new IndexId(checkIndexId.Index - parameterOffset, checkIndexId.SubIndex), parameterValue);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 24691 && checkIndexId.SubIndex == 0)
                            {
                                collectedInputParameterValues.Add(new IndexId(checkIndexId.Index - parameterOffset, checkIndexId.SubIndex), parameterValue);
                                --missingParameter;
                            }

                            if (checkIndexId.Index - parameterOffset == 24693 && checkIndexId.SubIndex == 0)
                            {
                                collectedInputParameterValues.Add(new IndexId(checkIndexId.Index - parameterOffset, checkIndexId.SubIndex), parameterValue);
                                --missingParameter;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, "Error while getting input data for strategy own calculation: " + ex.Message);
            }

            // For example, a list without the enable value leaves the counter at 1 and returns the
            // incomplete message.
            if (0 != missingParameter)
            {
                return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, "Incomplete input data for strategy own calculation");
            }

            return new Result<Dictionary<IndexId, IParameterValue>>(collectedInputParameterValues, null);
        }

        /// <summary>
        /// Returns 100 when the high limit of (24691 + offset, 0) lies strictly between 3276 and
        /// 3277. Otherwise it returns 1, including when the parameter or its limit is missing or
        /// unparsable.
        /// </summary>
        private static double Get6073Factor(IDevice device, int parameterOffset, IIndexParameterManager parameterManager)
        {
            // The default factor of 1 leaves the value from (24691, 0) unscaled in the current
            // limit formula.
            double conversionFactor = 1.0;
            // The offset is added here before the lookup, because the ids the caller passes in are
            // base ids.
            IIndexParameter param = parameterManager.GetIndexParameter(device, 24691 + parameterOffset, 0);
            if (param != null)
            {
                // Only a linear option carries a high limit. Any other option keeps the factor at
                // 1.
                ILinearValue option = param.Option as ILinearValue;
                double highlimit;
                // The limit is formatted and re-parsed with the same numeric provider, so it is
                // compared as a double whatever its type. For example, a limit of 3276.7 gives
                // 100, while 3276 or 3277 gives 1.
                if (option != null && option.HighLimit != null && option.HighLimit.Value != null &&
                    double.TryParse(string.Format(LXD.NUMERICFORMATPROVIDER, "{0}", option.HighLimit.Value),
                        NumberStyles.Float, LXD.NUMERICFORMATPROVIDER, out highlimit) && highlimit > 3276 && highlimit < 3277)
                {
                    conversionFactor = 100.0;
                }
            }

            return conversionFactor;
        }

        /// <summary>
        /// Builds the monitoring values from the collected inputs and, when given, the motor
        /// description, returning a fresh dictionary.
        /// </summary>
        private static IDictionary<ParameterId, IResult<object, IParameterValue>> InitializeMonitoringSettingsIntern(IDevice device, int parameterOffset,
            IIndexParameterManager parameterManager,
            Dictionary<IndexId, IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            // Starts empty. The two fixed values at the end are added in every case.
            Dictionary<ParameterId, IResult<object, IParameterValue>> outputValues = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            // Base id without the offset, matching the keys stored by
            // SetInputValuesMonitoringSettings.
            IndexId checkIndexId = new IndexId(11272, 0);
            if (inputParameterValueList.ContainsKey(checkIndexId))
            {
                // Reached through InitializeMonitoringSettings, this key is present after a
                // successful collection, so this branch runs in that path.
                IParameterValue enableTypeLabelValue = inputParameterValueList[checkIndexId];
                // These flags record whether the description supplied each limit, so only the
                // limit it did not supply is derived.
                bool nMaxUpdated = false;
                bool iMaxUpdated = false;

                // The motor description limits are used only when the enable value reads exactly
                // "1" in decimal and the description is complete. Otherwise both limits fall back
                // to the values derived below.
                if (enableTypeLabelValue.GetFormattedDeviceValueText(NumberFormat.Decimal).Equals("1") && motorDescription != null && motorDescription.LxdMotor != null && motorDescription.LxdMotor.MotorIdentity != null && motorDescription.LxdMotor.MotorDataSet != null)
                {
                    LXDMDSPartition allgemeineDaten = motorDescription.LxdMotor.MotorDataSet.GetPartition("Allgemeine Daten");
                    if (allgemeineDaten != null)
                    {
                        // "nmax" and "Imax" are copied with factor 1, so they are not scaled.
                        LXDMotorDataItem item = allgemeineDaten.GetItem("nmax");
                        if (item != null)
                        {
                            AddValueStringToResultList(device, parameterOffset, parameterManager,
                                11588, 1,
                                item.Value, 1.0, outputValues);
                            nMaxUpdated = true;
                        }

                        item = allgemeineDaten.GetItem("Imax");
                        if (item != null)
                        {
                            AddValueStringToResultList(device, parameterOffset, parameterManager,
                                11590, 1,
                                item.Value, 1.0, outputValues);
                            iMaxUpdated = true;
                        }
                    }
                }

                if (!nMaxUpdated)
                {
                    // Rated speed key, a base id as it was collected.
                    IndexId indexRatedSpeed = new IndexId(11265, 4);

                    if (inputParameterValueList.ContainsKey(indexRatedSpeed))
                    {
                        IParameterValue ratedSpeedvalue = inputParameterValueList[indexRatedSpeed];
                        // Guards against a null value stored under this key.
                        if (ratedSpeedvalue != null)
                        {
                            // Uses the scaled Value rather than DeviceValue, so the doubled speed
                            // is in the displayed unit.
                            double actRatedSpeed = Convert.ToDouble(ratedSpeedvalue.Value, CultureInfo.InvariantCulture);
                            // Twice the rated speed, capped at 8000. For example, 1460 gives 2920,
                            // and 5000 gives 8000.
                            double newRatedSpeed = System.Math.Min((2 * actRatedSpeed), 8000);
                            AddValueStringToResultList(device, parameterOffset, parameterManager,
                                11588, 1,
                                newRatedSpeed.ToString(CultureInfo.InvariantCulture), 1.0, outputValues);
                        }
                    }
                }

                if (!iMaxUpdated)
                {
                    // Both are base ids. Their values come from the collected dictionary, not from
                    // the device.
                    IndexId indexMotorConstantValue = new IndexId(24691, 0);
                    IndexId indexRatedCurrentValue = new IndexId(24693, 0);
                    // Both values are needed. If either is absent, the limit is left out of the
                    // result.
                    if (inputParameterValueList.ContainsKey(indexMotorConstantValue) && inputParameterValueList.ContainsKey(indexRatedCurrentValue))
                    {
                        double actMotorConst = Convert.ToDouble(inputParameterValueList[indexMotorConstantValue].Value, CultureInfo.InvariantCulture);
                        // The factor depends on the device's high limit for (24691, 0), which is
                        // looked up with the offset.
                        double conversionFactor = Get6073Factor(device, parameterOffset, parameterManager);

                        double actRatedCurrent = Convert.ToDouble(inputParameterValueList[indexRatedCurrentValue].Value, CultureInfo.InvariantCulture);

                        // The limit is four times the scaled motor constant times the rated
                        // current. For example, a constant of 150 with factor 100 and a rated
                        // current of 10 gives 4 * 1.5 * 10 = 60.
                        double newMaxCurrent = 4.0 * (actMotorConst / conversionFactor) * actRatedCurrent;
                        // With factor 1, a constant of 150 and a rated current of 10 would give 4
                        // * 150 * 10 = 6000.
                        AddValueStringToResultList(device, parameterOffset, parameterManager,
                            11590, 1,
                            newMaxCurrent.ToString(CultureInfo.InvariantCulture), 1.0, outputValues);
                    }
                }
            }

            // These two are always written with fixed values, whether or not the enable flag is
            // set.
            AddValueStringToResultList(device, parameterOffset, parameterManager, 11600,
                1,
                "0", 1.0, outputValues);

            AddValueStringToResultList(device, parameterOffset, parameterManager, 11600,
                2,
                "105", 1.0, outputValues);

            // Returned as it is. No error text is added, even when neither limit could be derived.
            return outputValues;
        }

        /// <summary>
        /// Gets the input parameters required for initialization of the monitoring settings.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        public IResult<IDictionary<ParameterId, IParameter>> GetInputParametersMonitoringSettingsInitialization(IDevice device, int parameterOffset)
        {
            var result = new Dictionary<ParameterId, IParameter>();

            IList<IndexId> inputIndexIdList = GetIndexIdListWithOffset(InputIndexIdListMonitoringSettings, parameterOffset);

            // All four inputs have to exist on the device. The found ones are returned even when
            // some are missing.
            int errors = GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            if (errors != 0)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(result, errors.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }

        /// <summary>
        /// Initializes the monitoring settings.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        /// <param name="motorDescription">The motor description.</param>
        /// <param name="inputParameterValueList">The input parameter value list.</param>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
            InitializeMonitoringSettings(IDevice device, int parameterOffset,
                                         IList<IParameterValue> inputParameterValueList, IMotorDescription motorDescription)
        {
            var outputParameterValueList = new Dictionary<ParameterId, IResult<object, IParameterValue>>();

            if (device == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Device not specified.");
            }

            if (inputParameterValueList == null)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList,
                    "Input parameter value list is not specified");
            }

            // A missing or duplicated input stops here with the collector's message and an empty
            // result.
            IResult<Dictionary<IndexId, IParameterValue>> dataPreparation = SetInputValuesMonitoringSettings(inputParameterValueList, parameterOffset);
            if (dataPreparation.HasError)
            {
                return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(outputParameterValueList, dataPreparation.ErrorObject);
            }

            // motorDescription may be null here. InitializeMonitoringSettingsIntern then falls
            // back to the derived limits.
            return new Result<IDictionary<ParameterId, IResult<object, IParameterValue>>>(
                InitializeMonitoringSettingsIntern(device, parameterOffset, ParameterManager, dataPreparation.ResultObject, motorDescription), null);
        }

        /// <summary>
        /// Gets the output parameters required for initialization of the monitoring settings.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterOffset">The parameter offset.</param>
        public IResult<IDictionary<ParameterId, IParameter>> GetOutputParametersMonitoringSettingsInitialization(IDevice device, int parameterOffset)
        {
            Dictionary<ParameterId, IParameter> result = new Dictionary<ParameterId, IParameter>();

            IList<IndexId> inputIndexIdList = GetIndexIdListWithOffset(OutputIndexIdListMonitoringSettings, parameterOffset);

            // Reports the six listed output ids. Each one the device lacks counts toward the
            // message.
            int missingParameter = GetParameterFromIndexIdList(device, ParameterManager, inputIndexIdList, result);
            if (0 < missingParameter)
            {
                return new Result<IDictionary<ParameterId, IParameter>>(result, missingParameter.ToString(CultureInfo.InvariantCulture) + " errors");
            }

            return new Result<IDictionary<ParameterId, IParameter>>(result, null);
        }
        #endregion MonitoringSettings

        #region DebugExport

        /// <summary>
        /// Writes one Item element per non-public instance field of the structure, with its name,
        /// type name and value text, into the debug directory.
        /// </summary>
        private static void Export(CalculationStructureI500 calculationStructureI500, string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // The root element is named after the structure type.
            XmlElement rootNode = doc.CreateElement("CalculationStructureI500");
            doc.AppendChild(rootNode);

            // Reflects over the non-public instance fields of the structure. Sorting by name keeps
            // the XML order stable between the input and output dumps.
            FieldInfo[] fields = calculationStructureI500.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

            SortedDictionary<string, FieldInfo> fieldDictionary = new SortedDictionary<string, FieldInfo>();
            foreach (FieldInfo fieldInfo in fields)
            {
                // Field names are unique within a type, so Add meets no duplicate keys.
                fieldDictionary.Add(fieldInfo.Name, fieldInfo);
            }

            // SortedDictionary yields the fields in key order under the default string comparer.
            foreach (FieldInfo fieldInfo in fieldDictionary.Values)
            {
                XmlElement itemNode = doc.CreateElement("Item");
                rootNode.AppendChild(itemNode);

                XmlAttribute name = doc.CreateAttribute("Name");
                name.Value = fieldInfo.Name;
                itemNode.Attributes.Append(name);

                XmlAttribute type = doc.CreateAttribute("Type");
                type.Value = fieldInfo.FieldType.Name;
                itemNode.Attributes.Append(type);

                XmlAttribute value = doc.CreateAttribute("Value");
                // A null field value would throw here and abort the export.
                value.Value = fieldInfo.GetValue(calculationStructureI500).ToString();

                itemNode.Attributes.Append(value);
            }

            // XmlDocument.Save replaces an existing file of the same name.
            doc.Save(Path.Combine(DebugOutputDirectory, fileName));
        }

        /// <summary>
        /// Resolved on every access. The folder is a fixed subfolder of the machine-wide
        /// application data path.
        /// </summary>
        private static string DebugOutputDirectory
        {
            get
            {
                // The directory is created on demand under the common application data folder.
                string result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lanrovel");
                // Directory.CreateDirectory also creates missing parent folders. The Exists check
                // only skips a redundant call.
                if (!Directory.Exists(result))
                {
                    Directory.CreateDirectory(result);
                }
                return result;
            }
        }

        #endregion DebugExport

        #region declarations calculation library

        /// <summary>
        /// The calling convention and signature must match the native export exactly. The structure
        /// goes by reference, so the native code reads the inputs and writes the computed gains
        /// back into the same instance.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate byte CalculateControllerValuesFunction(ref CalculationStructureI500 paramStorage, int controllerSelection);

        /// <summary>
        /// Same contract as above for "EstimateMotorParameters". The estimated motor values come
        /// back through the referenced structure.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate byte EstimateMotorParametersFunction(ref CalculationStructureI500 paramStorage);

        #endregion declarations calculation library
    }
}
