/*
 * Holds the identifiers of the 9400 settings dialog pages and a set of static lookups that the
 * settings controls use to show parameter texts. Overview builds the page tree. It has one
 * overview root with fixed pages, an optional fieldbus page chosen by the module found in the
 * first extension slot, and the follower and positioning pages. Each parameter helper fetches the
 * parameter manager service and then the device's parameter. It falls back to the placeholder
 * "???" (or false) when any of these steps yields null. Slot detection either compares the encoded
 * type of the module assigned to the slot, or reads a parameter value and checks its prefix.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanrovel.AddIn.Device9400.FunctionExtensions;
using Lanrovel.AddIn.Device9400.Settings.BasicSetup;
using Lanrovel.AddIn.Device9400.Settings.BrakeControl;
using Lanrovel.AddIn.Device9400.Settings.FieldbusSetup;
using Lanrovel.AddIn.Device9400.Settings.Homing;
using Lanrovel.AddIn.Device9400.Settings.Limiter;
using Lanrovel.AddIn.Device9400.Settings.ManualJog;
using Lanrovel.AddIn.Device9400.Settings.Mechanics;
using Lanrovel.AddIn.Device9400.Settings.MotorControl;
using Lanrovel.AddIn.Device9400.Settings.MotorParameters;
using Lanrovel.AddIn.Device9400.Settings.Overview;
using Lanrovel.AddIn.Device9400.Settings.PositionFollower;
using Lanrovel.AddIn.Device9400.Settings.Positioning;
using Lanrovel.AddIn.Device9400.Settings.SpeedFollower;
using Lanrovel.AddIn.Device9400.Settings.TorqueFollower;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.Device9400
{
    /// <summary>
    /// The values of the PdId constants equal the names of the Strings resource entries used in
    /// Overview, so GetDisplayName can pass a page identifier straight to the resource manager.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1053")]
    [CLSCompliant(false)]
    public class Defines
    {
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdOverview = "PdIdOverview";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdBasicSetup = "PdIdBasicSetup";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdFieldbusSetup = "PdIdFieldbusSetup";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdProcessData1To16 = "PdIdProcessData1To16";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdProcessData17To32 = "PdIdProcessData17To32";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdMotorControl = "PdIdMotorControl";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdMotorParameters = "PdIdMotorParameters";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdBrakeControl = "PdIdBrakeControl";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdMechanics = "PdIdMechanics";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdSpeedFollower = "PdIdSpeedFollower";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdTorqueFollower = "PdIdTorqueFollower";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdPositionFollower = "PdIdPositionFollower";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdPositioning = "PdIdPositioning";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdHoming = "PdIdHoming";
        /// <summary>
        /// Used in Overview as the identifier of the page backed by ManualJogControl.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdManualLog = "PdIdManualLog";
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdLimiter = "PdIdLimiter";

        /// <summary>
        /// Holds the same string as PdIdPositionFollower, so the two compare equal wherever page
        /// identifiers are compared.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709")]
        public const String PdIdPdIdPositionFollower = "PdIdPositionFollower";

        /// <summary>
        /// Looks the page identifier up as a resource name for the current UI culture. An unknown
        /// key gives null, which becomes "???". For example, "PdIdHoming" returns the localized
        /// title of the homing page.
        /// </summary>
        public static string GetDisplayName(string pdId)
        {
            var value = Strings.ResourceManager.GetString(pdId);
            if (value == null)
            {
                return "???";
            }
            return value;
        }

        /// <summary>
        /// Builds the tree handed to the settings container: one overview root whose children are,
        /// in list order, eight fixed pages, at most one fieldbus page, and four follower or
        /// positioning pages.
        /// </summary>
        public static ParameterDialogDescription Overview(IDevice device)
        {
            List<ParameterDialogDescription> paras = new List<ParameterDialogDescription>
                            {
                                new ParameterDialogDescription(PdIdBasicSetup, Strings.PdIdBasicSetup, typeof(BasicSetupControl)),
                                new ParameterDialogDescription(PdIdBrakeControl, Strings.PdIdBrakeControl, typeof(BrakeControlControl)),
                                new ParameterDialogDescription(PdIdHoming, Strings.PdIdHoming, typeof(HomingControl)),
                                new ParameterDialogDescription(PdIdManualLog, Strings.PdIdManualLog, typeof(ManualJogControl)),
                                new ParameterDialogDescription(PdIdMechanics, Strings.PdIdMechanics, typeof(MechanicsControl)),
                                new ParameterDialogDescription(PdIdLimiter, Strings.PdIdLimiter, typeof(LimiterControl)),
                                new ParameterDialogDescription(PdIdMotorControl, Strings.PdIdMotorControl, typeof(MotorControlControl)),
                                new ParameterDialogDescription(PdIdMotorParameters, Strings.PdIdMotorParameters, typeof(MotorParametersControl))
                            };
            // Profinet and Profibus are separate results of the slot query, so at most one
            // fieldbus page is added. An empty slot or any other module yields Unknown and no
            // fieldbus page.
            if (GetCommunicationModuleInSlot1(device) == CommunicationModule.Profinet)
            {
                // The fieldbus page has two child pages for process data. Both use
                // ProcessDataControl and differ only in identifier and title.
                paras.Add(new ParameterDialogDescription(PdIdFieldbusSetup, Strings.PdIdFieldbusSetup, typeof(ProfiNetControl), new List<ParameterDialogDescription> { new ParameterDialogDescription(PdIdProcessData1To16, Strings.PdIdProcessData1To16, typeof(ProcessDataControl)), new ParameterDialogDescription(PdIdProcessData17To32, Strings.PdIdProcessData17To32, typeof(ProcessDataControl)) }));
            }

            if (GetCommunicationModuleInSlot1(device) == CommunicationModule.Profibus)
            {
                // Same child pages as in the Profinet case; only the control type of the fieldbus
                // page itself differs.
                paras.Add(new ParameterDialogDescription(PdIdFieldbusSetup, Strings.PdIdFieldbusSetup, typeof(ProfibusControl), new List<ParameterDialogDescription> { new ParameterDialogDescription(PdIdProcessData1To16, Strings.PdIdProcessData1To16, typeof(ProcessDataControl)), new ParameterDialogDescription(PdIdProcessData17To32, Strings.PdIdProcessData17To32, typeof(ProcessDataControl)) }));
            }

            // These four pages come after any fieldbus page in the child list.
            paras.AddRange(new List<ParameterDialogDescription>
                               {
                                   new ParameterDialogDescription(PdIdPositionFollower, Strings.PdIdPositionFollower, typeof(PositionFollowerControl)),
                                   new ParameterDialogDescription(PdIdPositioning, Strings.PdIdPositioning, typeof(PositioningControl)),
                                   new ParameterDialogDescription(PdIdSpeedFollower, Strings.PdIdSpeedFollower, typeof(SpeedFollowerControl)),
                                   new ParameterDialogDescription(PdIdTorqueFollower, Strings.PdIdTorqueFollower, typeof(TorqueFollowerControl))
                               });

            // The overview page owns the whole list as its children; GetControl in the add-in
            // wraps this single root in its own list.
            return new ParameterDialogDescription(PdIdOverview, Strings.PdIdOverview, typeof(OverviewControl), paras);
        }

        /// <summary>
        /// Returns the full display name, or "???" when the identifier is null, the parameter
        /// manager service isn't registered, or the device has no such parameter.
        /// </summary>
        public static string GetParameterDisplayName(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
            {
                return "???";
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return "???";
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return "???";
            }
            return parameter.DisplayName;
        }

        /// <summary>
        /// Returns the text before the first colon, without trimming; for example, "Speed: max"
        /// gives "Speed". A name without a colon, or one that starts with a colon (index 0), yields
        /// "???".
        /// </summary>
        public static string GetParameterDisplayNameInFrontOfColon(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
            {
                return "???";
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return "???";
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return "???";
            }
            string displayName = parameter.DisplayName;
            var positionOfColon = displayName.IndexOf(':');
            if (positionOfColon > 0)
            {
                return displayName.Substring(0, positionOfColon);
            }
            return "???";
        }

        /// <summary>
        /// Returns the trimmed text after the first colon, so "Speed: max" gives "max". Later
        /// colons stay in the result: "A: b: c" gives "b: c". A name without a colon, or with the
        /// colon at position 0, gives "???".
        /// </summary>
        public static string GetParameterDisplayNameAfterColon(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
            {
                return "???";
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return "???";
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return "???";
            }
            string displayName = parameter.DisplayName;
            var positionOfColon = displayName.IndexOf(':');
            if (positionOfColon > 0)
            {
                return displayName.Substring(positionOfColon + 1).Trim();
            }
            return "???";
        }

        /// <summary>
        /// Falls back to the full display name when there is no text after a colon to be had. For
        /// example, for "Mode" the first call returns "???", and the second call returns "Mode".
        /// </summary>
        public static string GetDisplayNameAfterColonOrComplete(IDevice device, ParameterId parameterId)
        {
            var result = GetParameterDisplayNameAfterColon(device, parameterId);
            if (result.Equals("???"))
            {
                result = GetParameterDisplayName(device, parameterId);
            }
            return result;
        }

        /// <summary>
        /// Finds the text of an enumerated value. Only parameters whose Option is an allowed-value
        /// list qualify, and the first matching entry wins. For example, with allowed values 0
        /// -&gt; "Off" and 1 -&gt; "On", value 1 returns "On" and value 2 returns "???".
        /// </summary>
        public static string GetParameterValueName(IDevice device, ParameterId parameterId, int value)
        {
            string result = "???";
            if (parameterId == null)
            {
                return result;
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return result;
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return result;
            }
            var values = parameter.Option as IAllowedValueList;
            if (values == null)
            {
                return result;
            }
            foreach (var pair in values.AllowedValues)
            {
                int temp;
                // Each device value is turned into a string and parsed as an int, so entries whose
                // device value isn't an integer text are skipped rather than compared.
                if (int.TryParse(pair.Key.DeviceValue.ToString(), out temp) && temp == value)
                {
                    result = pair.Value;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the parameter's bit field for the text of one bit; a parameter whose Option isn't a
        /// bit field gives "???". The bit index is passed on unchecked, so its valid range is
        /// whatever GetBitText accepts.
        /// </summary>
        public static string GetParameterBitValueName(IDevice device, ParameterId parameterId, int bitIndex)
        {
            string result = "???";
            if (parameterId == null)
            {
                return result;
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return result;
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return result;
            }
            var bits = parameter.Option as IBitField;
            if (bits == null)
            {
                return result;
            }

            result = bits.GetBitText(bitIndex);
            return result;
        }

        /// <summary>
        /// Same lookup chain as GetParameterDisplayName, but returns the parameter's unit text.
        /// </summary>
        public static string GetParameterUnit(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
            {
                return "???";
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return "???";
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return "???";
            }
            return parameter.Unit;
        }

        /// <summary>
        /// True only when the identifier is non-null, the parameter manager service exists and it
        /// returns a parameter for this device. No value is read.
        /// </summary>
        public static bool ExistsParameter(IDevice device, ParameterId parameterId)
        {
            if (parameterId == null)
            {
                return false;
            }
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return false;
            }
            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Major version of the device description the project holds for the device. There are no
        /// null checks, so the description manager service and a description for the device must
        /// both exist.
        /// </summary>
        public static int MajorVersion(IDevice device)
        {
            return SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity.Version.Major;
        }

        /// <summary>
        /// Tests the value of the parameter identified by CodeId(203, 3) for a prefix. Unlike
        /// GetCommunicationModuleInSlot1, this needs a successful Read of that parameter.
        /// </summary>
        public static bool ExistsProfibusModuleInSlot1(IDevice device)
        {
            return ParameterValueStartWith(device, new CodeId(203, 3), "E94AYCPM");
        }

        /// <summary>
        /// Same parameter as the Profibus check, compared with the prefix that
        /// GetCommunicationModuleInSlot1 maps to Profinet.
        /// </summary>
        public static bool ExistsProfinetModuleInSlot1(IDevice device)
        {
            return ParameterValueStartWith(device, new CodeId(203, 3), "E94AYCER");
        }

        /// <summary>
        /// Works from the module configuration rather than from a parameter. It finds the slot
        /// named "Slot_ExtensionModule_1", gets the module assigned to it, loads that module's
        /// description and compares its encoded type with the two known type strings. For example,
        /// "E94AYCER" gives Profinet. A missing step or any other type yields Unknown.
        /// </summary>
        public static CommunicationModule GetCommunicationModuleInSlot1(IDevice device)
        {
            var result = CommunicationModule.Unknown;
            var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
            var slot = deviceModuleManager.GetSlot(device, "Slot_ExtensionModule_1");
            if (slot != null)
            {
                var slotInformation = deviceModuleManager.GetDeviceModule(slot);
                if (slotInformation == null)
                {
                    return CommunicationModule.Unknown;
                }

                var lxdManager = SystemManager.GetService<ILxdDescriptionManager>();
                if (lxdManager == null)
                {
                    return CommunicationModule.Unknown;
                }

                var slotLxd = lxdManager.GetLxd(slotInformation);
                // All three links must exist before EncodedType is compared. The comparison is
                // exact and case-sensitive, unlike the prefix test in ParameterValueStartWith.
                if (slotLxd != null && slotLxd.Identity != null && slotLxd.Identity.LanrovelSoftwareIdentification != null)
                {
                    if (slotLxd.Identity.LanrovelSoftwareIdentification.EncodedType == "E94AYCER")
                    {
                        return CommunicationModule.Profinet;
                    }

                    if (slotLxd.Identity.LanrovelSoftwareIdentification.EncodedType == "E94AYCPM")
                    {
                        return CommunicationModule.Profibus;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the parameter's current value through the parameter manager and tests whether its
        /// string form starts with the given text. A missing service or parameter, or a read that
        /// reports an error, gives false.
        /// </summary>
        private static bool ParameterValueStartWith(IDevice device, ParameterId parameterId, string value)
        {
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
            {
                return false;
            }

            var parameter = parameterManager.GetParameter(device, parameterId);
            if (parameter == null)
            {
                return false;
            }

            var heading = parameterManager.Read(parameter);
            if (!heading.HasError && heading.ParameterValue.Value.ToString().StartsWith(value))
            {
                return true;
            }

            return false;
        }
    }
}
