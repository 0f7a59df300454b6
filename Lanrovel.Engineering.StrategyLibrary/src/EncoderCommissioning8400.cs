/*
 * Decides encoder feedback commissioning for devices whose encoded type starts with "E84".
 * GetFeedbackConfigurationData tells the caller which feedback kinds and terminals a variant
 * offers. FilterEncoderDescriptions narrows an encoder catalogue to the interfaces that variant
 * accepts. GetFeedbackParameterization turns a selection into code, subindex and value entries.
 * The variant is read from fixed character positions of the device description's encoded type
 * through private Is* helpers, and the public methods share no instance state; the terminal
 * constants are the link between the keys offered by the first method and the strings the third
 * matches against SelectedEncoderTerminal.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Encoder;
    using Lanrovel.Model.Motor;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.Encoder;
    using Unity;

    /// <summary>
    /// Implements encoder commissioning for the 8400 family. Every public method returns an empty
    /// or default result when the device does not belong to that family.
    /// </summary>
    [StrategyComponent]
    public class EncoderCommissioning8400 : IEncoderCommissioning
    {
        /// <summary>
        /// Terminal names used both as dictionary keys in GetFeedbackConfigurationData and as match
        /// strings in GetFeedbackParameterization, so both methods must keep using these same
        /// constants for a selection to be recognised.
        /// </summary>
        private const string Di1Di2 = "DI1|DI2";
        private const string Di5Di6 = "DI5|DI6";
        private const string Di6Di7 = "DI6|DI7";
        private const string Di1Di2Di6Di7 = "DI1|DI2|DI6|DI7";
        /// <summary>
        /// X7 appears only as the top line resolver terminal, and X8 only as the terminal for TTL,
        /// SinCos and Hiperface encoders.
        /// </summary>
        private const string X7 = "X7";
        private const string X8 = "X8";
        /// <summary>
        /// Backing field for ParameterManager, written by the setter, whether the container calls
        /// it or the getter's injection fallback leads to it.
        /// </summary>
        private ICodeParameterManager parameterManager;

        /// <summary>
        /// The getter falls back to SystemManager injection when the container has not set the
        /// manager yet, so its first read may fill the field as a side effect.
        /// </summary>
        [Dependency]
        public ICodeParameterManager ParameterManager
        {
            get
            {
                // If InjectServices leaves the field null, this read returns null and the next
                // read tries injection again.
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        /// <summary>
        /// Builds the feedback options the variant offers: which feedback kinds can be chosen,
        /// which terminals accept which encoder interfaces, and the default feedback type. Only the
        /// first matching variant branch is applied.
        /// </summary>
        public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription)
        {
            // Created before any check so the early return for other families and the fall-through
            // when no variant branch matches both hand back the same default-initialised object.
            var result = new FeedbackConfigurationData();

            // For a device outside the 8400 family the result keeps its constructor defaults, so
            // no feedback option is enabled by this strategy.
            if (!Is8400(device))
            {
                // No Is* helper beyond Is8400 runs for a foreign device, so the description
                // manager is queried only once on this path.
                return result;
            }

            // Branch order matters because the first matching branch wins. A protec device with
            // 'H' or 'S' at index 6 would also pass IsHighLine or IsStateLine, so those branches
            // exclude protec explicitly. A protec EMS device also passes IsProtecHL, so the protec
            // HL branch excludes EMS. If the branches are reordered, these exclusions must move
            // with them.
            if (IsStateLine(device) && !IsProtec(device))
            {
                result.EnableNoFeedback = true;
                // The resolver is disabled in every branch except top line, which is also the only
                // one offering terminal X8.
                result.EnableResolver = false;
                result.EnableEncoder = true;
                // State line devices without protec offer only DI1|DI2 with HTL.
                result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                               {
                                                                                   { Di1Di2, new List<string>() { "HTL" } }
                                                                               };
                // Sensorless control is the default even though an encoder may be chosen; only the
                // top line branch defaults to SinCos instead.
                result.DefaultFeedbackType = FeedbackType.SensorlessControl;
            }
            else if (IsHighLine(device) && !IsProtec(device))
            {
                // High line here means 'H' at index 6 without 'D' at index 3; protec devices with
                // 'H' fall through to the protec HL branch.
                result.EnableNoFeedback = true;
                result.EnableResolver = false;
                result.EnableEncoder = true;

                // The combined DI1|DI2|DI6|DI7 terminal is offered only when code 495 accepts
                // value 5. Value 5 is what GetFeedbackParameterization writes for that terminal,
                // so the offer and the written value stay consistent.
                if (EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 495, 0, 5))
                {
                    result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                                   {
                                                                                       { Di1Di2, new List<string>() { "HTL" } },
                                                                                       { Di6Di7, new List<string>() { "HTL" } },
                                                                                       { Di1Di2Di6Di7, new List<string>() { "HTL" } }
                                                                                   };
                }
                else
                {
                    // Without value 5 the high line device offers exactly two HTL terminal pairs.
                    result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                                   {
                                                                                       { Di1Di2, new List<string>() { "HTL" } },
                                                                                       { Di6Di7, new List<string>() { "HTL" } }
                                                                                   };
                }

                result.DefaultFeedbackType = FeedbackType.SensorlessControl;
            }
            else if (IsTopLine(device) || IsTopLineM(device) || IsTopLineW(device))
            {
                // Top line, top line M and top line W share this branch; they differ only in the
                // character at index 7 ('C', 'P' or 'W'), which the feedback options do not look
                // at.
                result.EnableNoFeedback = true;
                result.EnableResolver = true;
                result.EnableEncoder = true;

                // Same gate as in the high line branch: the combined terminal appears only when
                // code 495 accepts value 5.
                if (EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 495, 0, 5))
                {
                    // X8 is the only terminal that accepts TTL, SinCos or Hiperface; every DI
                    // terminal carries HTL only.
                    result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                                   {
                                                                                       { Di1Di2, new List<string>() { "HTL" } },
                                                                                       { Di6Di7, new List<string>() { "HTL" } },
                                                                                       { Di1Di2Di6Di7, new List<string>() { "HTL" } },
                                                                                       { X8, new List<string>() { "TTL", "SinCos", "Hiperface" } }
                                                                                   };
                }
                else
                {
                    // Same terminals as above minus the combined DI1|DI2|DI6|DI7 entry, so a
                    // device whose code 495 rejects value 5 can never be given that selection.
                    result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                                   {
                                                                                       { Di1Di2, new List<string>() { "HTL" } },
                                                                                       { Di6Di7, new List<string>() { "HTL" } },
                                                                                       { X8, new List<string>() { "TTL", "SinCos", "Hiperface" } }
                                                                                   };
                }

                // SinCos is written by GetFeedbackParameterization as value 4 on code 495, or on
                // 490 when only a position sensor is used.
                result.DefaultFeedbackType = FeedbackType.SinCos;
                // The resolver terminal is set only in this branch. Every other branch leaves it
                // at its default value.
                result.ResolverTerminal = X7;
            }
            else if (IsStateLine(device) && IsProtec(device))
            {
                // Reached only by protec devices with 'S' at index 6, because the first branch
                // took the non-protec ones. An encoded type starting with E84DFGSL has 'D' at
                // index 3 and 'S' at index 6 and lands here.
                result.EnableNoFeedback = true;
                result.EnableResolver = false;
                result.EnableEncoder = true;
                // Protec state line, protec HL and protec EMS devices all offer the same DI1|DI2
                // and DI5|DI6 HTL terminals and default to sensorless control.
                result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                               {
                                                                                   { Di1Di2, new List<string>() { "HTL" } },
                                                                                   { Di5Di6, new List<string>() { "HTL" } }
                                                                               };
                result.DefaultFeedbackType = FeedbackType.SensorlessControl;
            }
            else if (IsProtecHL(device) && !IsProtecEms(device))
            {
                // Here 'D' at index 3 meets 'H' at index 6; the EMS pattern, 'E' at index 6, is
                // excluded so that it reaches the next branch.
                result.EnableNoFeedback = true;
                result.EnableResolver = false;
                result.EnableEncoder = true;
                result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                               {
                                                                                   { Di1Di2, new List<string>() { "HTL" } },
                                                                                   { Di5Di6, new List<string>() { "HTL" } }
                                                                               };
                result.DefaultFeedbackType = FeedbackType.SensorlessControl;
            }
            else if (IsProtecEms(device))
            {
                // Last branch: 'D' at index 3 and 'E' at index 6. Its options are the same as the
                // protec HL branch.
                result.EnableNoFeedback = true;
                result.EnableResolver = false;
                result.EnableEncoder = true;
                result.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>
                                                                               {
                                                                                   { Di1Di2, new List<string>() { "HTL" } },
                                                                                   { Di5Di6, new List<string>() { "HTL" } }
                                                                               };
                result.DefaultFeedbackType = FeedbackType.SensorlessControl;
            }

            // An 8400 device matching none of the branches, for example one with 'X' at index 6
            // and no 'D' at index 3, also gets the default result.
            return result;
        }

        /// <summary>
        /// Builds the code values for the selected feedback type. The value written to 495 (or to
        /// 490 when only a position sensor is used) follows the chosen terminal: 0 for none, 1 for
        /// DI1|DI2, 2 for DI5|DI6 or DI6|DI7, 3 for X8, 4 for SinCos and 5 for the combined DI
        /// terminals. An unknown terminal, a missing encoder description or an unlisted feedback
        /// type adds nothing, and an empty list is still converted into a result.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> GetFeedbackParameterization(IDevice device, int parameterOffset, IMotorDescription motorDescription, IEncoderDescription encoderDescription, FeedbackConfigurationData feedbackConfigurationData)
        {
            // Every branch appends to this single list; ConvertCodeValueListToResult turns it into
            // the returned result whatever its length, empty included.
            var codeValueList = new List<CodeValue>();
            // Checked before the family test, so a null configuration returns without querying the
            // description manager at all.
            if (feedbackConfigurationData == null)
            {
                return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
            }

            if (!Is8400(device))
            {
                // A foreign device gets the same empty conversion as a null configuration, so
                // callers see no difference between the two cases.
                return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
            }

            // Entries are added in order, and the optional 490 value is appended last in each
            // branch.
            switch (feedbackConfigurationData.SelectedFeedbackType)
            {
                // Sensorless control always writes 495, never 490, whatever PositionSensorOnly
                // says.
                case FeedbackType.SensorlessControl:

                    // The second character of the motor's product info text, compared in upper
                    // case, selects the value for code 6: 'A' gives "6" and 'S' gives "3". Any
                    // other letter leaves code 6 untouched.
                    if ((motorDescription != null) && !string.IsNullOrEmpty(motorDescription.LxdMotor.MotorIdentity.ProductInfoText))
                    {
                        // ToUpper follows the current culture. For a product info text whose
                        // second character is 'a', index 1 becomes 'A' and code 6 subindex 0
                        // receives "6".
                        if (motorDescription.LxdMotor.MotorIdentity.ProductInfoText.ToUpper()[1].Equals('A'))
                        {
                            codeValueList.Add(new CodeValue(6, 0, "6"));
                        }
                        else if (motorDescription.LxdMotor.MotorIdentity.ProductInfoText.ToUpper()[1].Equals('S'))
                        {
                            codeValueList.Add(new CodeValue(6, 0, "3"));
                        }
                    }

                    // Feedback = no feedback
                    codeValueList.Add(new CodeValue(495, 0, "0"));

                    // SetDefaultValue receives the list itself, so whatever it adds for code 498
                    // subindex 1 lands after the 495 entry.
                    EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);

                    break;
                case FeedbackType.SinCos:

                    // Feedback = unconfigured resolver
                    if (feedbackConfigurationData.PositionSensorOnly)
                    {
                        // PositionSensorOnly moves the feedback selection from code 495 to code
                        // 490; the value 4 is the same in both places.
                        codeValueList.Add(new CodeValue(490, 0, "4"));
                    }
                    else
                    {
                        codeValueList.Add(new CodeValue(495, 0, "4"));
                    }

                    // LanrovelMotorIdC86
                    if ((motorDescription != null) && (motorDescription.LanrovelMotorIdC86 != 0))
                    {
                        // initiate autphasing of resolver
                        codeValueList.Add(new CodeValue(926, 1, "-90"));
                    }

                    // These calls run after any 926 entry and in this fixed order; code 2862 is
                    // passed twice, once for subindex 1 and once for subindex 2.
                    EncoderCommissioning.SetDefaultValue(device, 925, 0, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 417, 0, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 432, 1, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 603, 2, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 2862, 1, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 2862, 2, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 2863, 0, codeValueList);

                    // This block runs only when PositionSensorOnly is false, because in that case
                    // 490 was not written above. This way the list never holds two 490 entries.
                    // Value 10 is used when the device allows it; otherwise the value falls back
                    // to the one used for this feedback type.
                    if (feedbackConfigurationData.UseMotorFeedbackForPositionControl && !feedbackConfigurationData.PositionSensorOnly)
                    {
                        // A null result skips the 490 entry entirely, the same as a non-list
                        // option.
                        ICodeParameter fbs_select = EncoderCommissioning.GetCodeParameter(device, 490, 0);
                        // The allowed-value check works only on an option list. When 490 has
                        // another kind of option, or does not exist, no 490 entry is added at all.
                        if ((fbs_select != null) && fbs_select.Option is IAllowedValueList)
                        {
                            bool encoderSupport = EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 490, 0, 10);
                            // With value 10 allowed, 490 gets "10"; otherwise it gets "4", the
                            // same value just written to 495, so both codes name the same feedback
                            // source.
                            codeValueList.Add(encoderSupport == true ? new CodeValue(490, 0, "10") : new CodeValue(490, 0, "4"));
                        }
                    }

                    break;
                case FeedbackType.Encoder:

                    // Without an encoder description nothing at all is written for Encoder, not
                    // even 495, because increments, interface and supply voltage all come from it.
                    if (encoderDescription != null)
                    {
                        // Terminal strings are compared with ordinal equality against the
                        // constants, so the selected terminal must match them exactly, including
                        // the '|' separators and the letter case.
                        if (feedbackConfigurationData.SelectedEncoderTerminal == Di1Di2)
                        {
                            // Feedback = configured encoder
                            if (feedbackConfigurationData.PositionSensorOnly)
                            {
                                // For DI1|DI2 the per-channel codes 115, 420 and 425 use subindex
                                // 1; the DI5|DI6 and DI6|DI7 branch uses subindex 2, and the
                                // combined terminal writes both.
                                codeValueList.Add(new CodeValue(490, 0, "1"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(495, 0, "1"));
                            }

                            // Set Encoder Interface to HTL
                            codeValueList.Add(new CodeValue(115, 1, "2"));

                            // Set Encoder Increments
                            codeValueList.Add(new CodeValue(420, 1, encoderDescription.Increments.ToString(CultureInfo.InvariantCulture)));

                            // Increments are formatted with the invariant culture, so 1024 becomes
                            // "1024" on any locale; code 425 subindex 1 is left to SetDefaultValue
                            // instead of getting an explicit value.
                            EncoderCommissioning.SetDefaultValue(device, 425, 1, codeValueList);

                            // Set Evaluation Track
                            if (IsStateLine(device))
                            {
                                // Code 496 separates state line ("1") from every other variant
                                // ("2"). A protec state line device such as E84DFGSL… also gets
                                // "1", since IsStateLine ignores index 3.
                                codeValueList.Add(new CodeValue(496, 0, "1"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(496, 0, "2"));
                            }

                            // Codes 498 subindex 1 and 586 subindex 0 go through SetDefaultValue
                            // in every DI terminal branch.
                            EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                            EncoderCommissioning.SetDefaultValue(device, 586, 0, codeValueList);

                            // Same 490 rule as for SinCos, with "1" as the fallback, matching the
                            // value written to 495 for this terminal.
                            if (feedbackConfigurationData.UseMotorFeedbackForPositionControl && !feedbackConfigurationData.PositionSensorOnly)
                            {
                                ICodeParameter fbs_select = EncoderCommissioning.GetCodeParameter(device, 490, 0);
                                if ((fbs_select != null) && fbs_select.Option is IAllowedValueList)
                                {
                                    bool encoderSupport = EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 490, 0, 10);
                                    codeValueList.Add(encoderSupport == true ? new CodeValue(490, 0, "10") : new CodeValue(490, 0, "1"));
                                }
                            }
                        }
                        else if (feedbackConfigurationData.SelectedEncoderTerminal == Di5Di6 || feedbackConfigurationData.SelectedEncoderTerminal == Di6Di7)
                        {
                            // Feedback = configured encoder
                            if (feedbackConfigurationData.PositionSensorOnly)
                            {
                                // DI5|DI6 and DI6|DI7 both map to value 2 and subindex 2; nothing
                                // in this branch distinguishes the two names.
                                codeValueList.Add(new CodeValue(490, 0, "2"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(495, 0, "2"));
                            }

                            // Set Encoder Interface to HTL
                            codeValueList.Add(new CodeValue(115, 2, "2"));

                            // Set Encoder Increments
                            codeValueList.Add(new CodeValue(420, 2, encoderDescription.Increments.ToString(CultureInfo.InvariantCulture)));

                            // Unlike DI1|DI2 and the combined terminal, this branch writes no
                            // evaluation track on code 496.
                            EncoderCommissioning.SetDefaultValue(device, 425, 2, codeValueList);

                            EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                            EncoderCommissioning.SetDefaultValue(device, 586, 0, codeValueList);

                            // Fallback value is "2", matching this branch's 495 value.
                            if (feedbackConfigurationData.UseMotorFeedbackForPositionControl && !feedbackConfigurationData.PositionSensorOnly)
                            {
                                ICodeParameter fbs_select = EncoderCommissioning.GetCodeParameter(device, 490, 0);
                                if ((fbs_select != null) && fbs_select.Option is IAllowedValueList)
                                {
                                    bool encoderSupport = EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 490, 0, 10);
                                    codeValueList.Add(encoderSupport == true ? new CodeValue(490, 0, "10") : new CodeValue(490, 0, "2"));
                                }
                            }
                        }
                        else if (feedbackConfigurationData.SelectedEncoderTerminal == Di1Di2Di6Di7)
                        {
                            // Feedback = configured encoder
                            if (feedbackConfigurationData.PositionSensorOnly)
                            {
                                // Value 5 is the one whose acceptance by code 495
                                // GetFeedbackConfigurationData checks before offering this
                                // terminal.
                                codeValueList.Add(new CodeValue(490, 0, "5"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(495, 0, "5"));
                            }

                            // Set Encoder Interface to HTL
                            codeValueList.Add(new CodeValue(115, 1, "2"));
                            // The combined terminal configures both channels: HTL on code 115
                            // subindex 1 and 2, and the same increment count on code 420 subindex
                            // 1 and 2.
                            codeValueList.Add(new CodeValue(115, 2, "2"));

                            // Set Encoder Increments
                            codeValueList.Add(new CodeValue(420, 1, encoderDescription.Increments.ToString(CultureInfo.InvariantCulture)));
                            codeValueList.Add(new CodeValue(420, 2, encoderDescription.Increments.ToString(CultureInfo.InvariantCulture)));

                            // Both 425 subindices go through SetDefaultValue, subindex 1 first and
                            // then subindex 2.
                            EncoderCommissioning.SetDefaultValue(device, 425, 1, codeValueList);
                            EncoderCommissioning.SetDefaultValue(device, 425, 2, codeValueList);

                            // Set Evaluation Track
                            if (IsStateLine(device))
                            {
                                codeValueList.Add(new CodeValue(496, 0, "1"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(496, 0, "2"));
                            }

                            EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                            EncoderCommissioning.SetDefaultValue(device, 586, 0, codeValueList);

                            // Fallback value is "5", matching this branch's 495 value.
                            if (feedbackConfigurationData.UseMotorFeedbackForPositionControl && !feedbackConfigurationData.PositionSensorOnly)
                            {
                                ICodeParameter fbs_select = EncoderCommissioning.GetCodeParameter(device, 490, 0);
                                if ((fbs_select != null) && fbs_select.Option is IAllowedValueList)
                                {
                                    bool encoderSupport = EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 490, 0, 10);
                                    codeValueList.Add(encoderSupport == true ? new CodeValue(490, 0, "10") : new CodeValue(490, 0, "5"));
                                }
                            }
                        }
                        else if (feedbackConfigurationData.SelectedEncoderTerminal == X8)
                        {
                            // Feedback = configured encoder
                            if (feedbackConfigurationData.PositionSensorOnly)
                            {
                                // X8 maps to value 3; the codes written after it depend on the
                                // encoder description's EncoderInterface string.
                                codeValueList.Add(new CodeValue(490, 0, "3"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(495, 0, "3"));
                            }

                            // LanrovelMotorIdC86
                            if ((motorDescription != null) && (motorDescription.LanrovelMotorIdC86 != 0))
                            {
                                // no autphasing of resolver
                                codeValueList.Add(new CodeValue(926, 2, "0"));
                            }

                            // Set Hiperface type
                            codeValueList.Add(new CodeValue(493, 0, encoderDescription.HiperfaceTypeId.ToString(CultureInfo.InvariantCulture)));

                            // 494 subindex 2 is 32 times the increment count. For example, 1024
                            // increments give 32768.
                            if (encoderDescription.EncoderInterface == "Hiperface")
                            {
                                // Only Hiperface writes code 494; subindex 1 takes
                                // AbsoluteRevolutions unchanged.
                                codeValueList.Add(new CodeValue(494, 1, encoderDescription.AbsoluteRevolutions.ToString(CultureInfo.InvariantCulture)));
                                codeValueList.Add(new CodeValue(494, 2, Convert.ToString(32 * encoderDescription.Increments)));
                            }

                            // Set Encoder Increments
                            if (encoderDescription.EncoderInterface == "TTL" ||
                                encoderDescription.EncoderInterface == "SinCos" ||
                                encoderDescription.EncoderInterface == "Hiperface")
                            {
                                // SSI is left out here, so an SSI encoder gets no 420 subindex 3
                                // entry, while 421 and 422 are still written for it.
                                codeValueList.Add(new CodeValue(420, 3, encoderDescription.Increments.ToString(CultureInfo.InvariantCulture)));
                            }

                            // Set Encoder Supply Voltage
                            codeValueList.Add(new CodeValue(421, 0, encoderDescription.SupplyVoltage.ToString(CultureInfo.InvariantCulture)));

                            // Set Encoder Boot Time
                            if (encoderDescription.EncoderInterface == "Hiperface")
                            {
                                // Boot time is written only for Hiperface, and only when code 430
                                // subindex 1 exists with a default value that parses as an int;
                                // otherwise no 430 entry is added at all.
                                ICodeParameter p_defaultBootTime = EncoderCommissioning.GetCodeParameter(device, 430, 1);
                                int defaultBootTime;

                                // Take highest value, from encoder or default from device
                                if ((p_defaultBootTime != null) && (p_defaultBootTime.DefaultValue != null) && int.TryParse(p_defaultBootTime.DefaultValue.ToString(), out defaultBootTime))
                                {
                                    // The encoder's boot time wins only when positive and strictly
                                    // larger. With a device default of 200, an encoder value of
                                    // 500 writes "500", while 0, 150 or 200 each write "200".
                                    if (encoderDescription.BootTime > 0 && encoderDescription.BootTime > defaultBootTime)
                                    {
                                        codeValueList.Add(new CodeValue(430, 1, encoderDescription.BootTime.ToString(CultureInfo.InvariantCulture)));
                                    }
                                    else
                                    {
                                        codeValueList.Add(new CodeValue(430, 1, defaultBootTime.ToString(CultureInfo.InvariantCulture)));
                                    }
                                }
                            }

                            // Set Encoder interface
                            switch (encoderDescription.EncoderInterface)
                            {
                                // The match is exact and case-sensitive; any other interface
                                // string, HTL for example, adds no 422 entry.
                                case "TTL":
                                    codeValueList.Add(new CodeValue(422, 0, "0"));
                                    break;
                                case "SinCos":
                                    codeValueList.Add(new CodeValue(422, 0, "1"));
                                    break;
                                case "Hiperface":
                                    codeValueList.Add(new CodeValue(422, 0, "2"));
                                    break;
                                case "SSI":
                                    codeValueList.Add(new CodeValue(422, 0, "4"));
                                    break;
                            }

                            // X8 uses code 603 subindex 1 and 4, whereas the SinCos branch uses
                            // 603 subindex 2.
                            EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                            EncoderCommissioning.SetDefaultValue(device, 603, 1, codeValueList);
                            EncoderCommissioning.SetDefaultValue(device, 603, 4, codeValueList);

                            // Fallback value is "3", matching this branch's 495 value.
                            if (feedbackConfigurationData.UseMotorFeedbackForPositionControl && !feedbackConfigurationData.PositionSensorOnly)
                            {
                                ICodeParameter fbs_select = EncoderCommissioning.GetCodeParameter(device, 490, 0);
                                if ((fbs_select != null) && fbs_select.Option is IAllowedValueList)
                                {
                                    bool encoderSupport = EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 490, 0, 10);
                                    codeValueList.Add(encoderSupport == true ? new CodeValue(490, 0, "10") : new CodeValue(490, 0, "3"));
                                }
                            }
                        }
                    }

                    break;
            }

            // Also reached when the switch matched no case or a branch added nothing, so the list
            // may be empty here.
            return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
        }

        /// <summary>
        /// Always returns 0 and no parameter value, whatever the device and encoder.
        /// </summary>
        public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset, IEncoderDescription encoderDescription)
        {
            // Both the parameterOffset and the encoder description are ignored, so the result is
            // the same for every call.
            return new Result<double, IParameterValue>(0, null, null);
        }

        /// <summary>
        /// Filter the encoderDescriptions based on the device EncodedType. 
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="encoderDescriptions">List of encoder descriptions.</param>
        /// <returns>A filtered list of encoder descriptions.</returns>
        public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device, ReadOnlyCollection<IEncoderDescription> encoderDescriptions)
        {
            // Matches are collected in input order, and a description that appears twice in the
            // input appears twice in the output.
            List<IEncoderDescription> properEncoderDescriptions = new List<IEncoderDescription>();
            // A device outside the 8400 family gets an empty collection instead of the input list.
            if (!Is8400(device))
            {
                return new ReadOnlyCollection<IEncoderDescription>(properEncoderDescriptions);
            }

            // The input collection is read directly, so it must be non-null once the device passes
            // the family test.
            foreach (IEncoderDescription encoderDescription in encoderDescriptions)
            {
                // Entries without LxdEncoder, or without an "Encoder Interface" data item, are
                // dropped whatever the variant.
                if (encoderDescription.LxdEncoder != null)
                {
                    var encoderInterfaceItem = encoderDescription.LxdEncoder.GetDataItem("Encoder Interface");
                    if (encoderInterfaceItem != null)
                    {
                        // Variant order here is state line, high line, top line, then protec. A
                        // protec device with 'S' or 'H' at index 6 is caught by the first two
                        // checks, which give the same HTL-only result it would get further down.
                        if (IsStateLine(device))
                        {
                            // ToUpperInvariant makes the match case-insensitive, so "htl" and
                            // "Htl" both count as HTL.
                            if (encoderInterfaceItem.Value.ToUpperInvariant().Equals("HTL"))
                            {
                                properEncoderDescriptions.Add(encoderDescription);
                            }
                        }
                        else if (IsHighLine(device))
                        {
                            if (encoderInterfaceItem.Value.ToUpperInvariant().Equals("HTL"))
                            {
                                properEncoderDescriptions.Add(encoderDescription);
                            }
                        }
                        else if (IsTopLine(device))
                        {
                            // Top line accepts five interfaces, SSI among them. Only the 'TC'
                            // pattern reaches this branch; a device with 'TP' or 'TW' at index 6
                            // and 7 goes on to the protec check below.
                            if (encoderInterfaceItem.Value.ToUpperInvariant().Equals("TTL") ||
                                encoderInterfaceItem.Value.ToUpperInvariant().Equals("HTL") ||
                                encoderInterfaceItem.Value.ToUpperInvariant().Equals("SINCOS") ||
                                encoderInterfaceItem.Value.ToUpperInvariant().Equals("HIPERFACE") ||
                                encoderInterfaceItem.Value.ToUpperInvariant().Equals("SSI"))
                            {
                                properEncoderDescriptions.Add(encoderDescription);
                            }
                        }
                        else if (Is8400ProtecSL(device) || IsProtecHL(device) || IsProtecEms(device))
                        {
                            // The protec variants accept HTL only.
                            if (encoderInterfaceItem.Value.ToUpperInvariant().Equals("HTL"))
                            {
                                properEncoderDescriptions.Add(encoderDescription);
                            }
                        }
                    }
                }
            }

            // A new collection is returned even when nothing matched, so callers get an empty
            // collection rather than null.
            return new ReadOnlyCollection<IEncoderDescription>(properEncoderDescriptions);
        }

        /// <summary>
        /// The comparison ignores case, so "e84…" matches, whereas the index checks in the other
        /// helpers compare exact upper-case letters.
        /// </summary>
        private static bool GetIs8400(string encodedType)
        {
            // The family test is a case-insensitive prefix match on "E84".
            return encodedType.StartsWith("E84", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each Is* helper looks up the description manager and the device description again on
        /// every call. Without a manager, a description or an identity, every check returns false,
        /// so the device is treated as outside every variant.
        /// </summary>
        private static bool Is8400(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            // The encoded type comes from the description's identity rather than from the device
            // object itself.
            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIs8400(description.Identity.EncodedType);
        }

        /// <summary>
        /// Index 6 must be 'H'; the length test needs at least 7 characters first, so a 6-character
        /// type returns false. Any exception is swallowed and also yields false.
        /// </summary>
        private static bool GetIsHighline(string encodedType)
        {
            try
            {
                if ((encodedType != null) && (encodedType.Length > 6) && (encodedType[6] == 'H'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsHighLine(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsHighline(description.Identity.EncodedType);
        }

        /// <summary>
        /// 'T' at index 6 plus 'C' at index 7; the length test needs at least 8 characters because
        /// index 7 is read.
        /// </summary>
        private static bool GetIsTopline(string encodedType)
        {
            try
            {
                if ((encodedType != null) && (encodedType.Length > 7) && (encodedType[6] == 'T') && (encodedType[7] == 'C'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsTopLine(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsTopline(description.Identity.EncodedType);
        }

        /// <summary>
        /// 'T' then 'P'. Index 6 is shared with top line and top line W, so only index 7 tells the
        /// three apart.
        /// </summary>
        private static bool GetIsToplineM(string encodedType)
        {
            try
            {
                if ((encodedType != null) && (encodedType.Length > 7) && (encodedType[6] == 'T') && (encodedType[7] == 'P'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsTopLineM(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsToplineM(description.Identity.EncodedType);
        }

        /// <summary>
        /// 'T' at index 6 and 'W' at index 7, with the same 8-character minimum as the other top
        /// line checks.
        /// </summary>
        private static bool GetIsToplineW(string encodedType)
        {
            try
            {
                if ((encodedType != null) && (encodedType.Length > 7) && (encodedType[6] == 'T') && (encodedType[7] == 'W'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsTopLineW(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsToplineW(description.Identity.EncodedType);
        }

        /// <summary>
        /// Any type with 'S' at index 6 matches, protec devices such as E84DFGSL… included, which
        /// is why GetFeedbackConfigurationData pairs this check with IsProtec.
        /// </summary>
        private static bool GetIsStateline(string encodedType)
        {
            try
            {
                if ((encodedType != null) && (encodedType.Length > 6) && (encodedType[6] == 'S'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsStateLine(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsStateline(description.Identity.EncodedType);
        }

        /// <summary>
        /// An EMS device needs both 'D' at index 3 and 'E' at index 6.
        /// </summary>
        private static bool GetIsProtecEMS(string encodedType)
        {
            try
            {
                // The length test guards index 6, which also covers the read at index 3.
                if ((encodedType != null) && (encodedType.Length > 6) && (encodedType[3] == 'D') && (encodedType[6] == 'E'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsProtecEms(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsProtecEMS(description.Identity.EncodedType);
        }

        /// <summary>
        /// This overload takes the encoded type directly, while the other overload resolves it from
        /// the device first.
        /// </summary>
        private static bool Is8400ProtecSL(string encodedType)
        {
            // The prefix has eight characters, so every match also has 'D' at index 3 and 'S' at
            // index 6 and therefore satisfies GetIsProtec and GetIsStateline as well.
            return encodedType.StartsWith("E84DFGSL", StringComparison.OrdinalIgnoreCase);
        }

        private static bool Is8400ProtecSL(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return Is8400ProtecSL(description.Identity.EncodedType);
        }

        /// <summary>
        /// This check also returns true for the EMS pattern ('D' at index 3, 'E' at index 6), so
        /// IsProtecHL includes EMS devices. Callers that need high line alone must exclude EMS
        /// themselves.
        /// </summary>
        private static bool GetIsProtecHL(string encodedType)
        {
            try
            {
                // The length test guards index 6 and so also covers index 3; both branches below
                // need 'D' at index 3.
                if ((encodedType != null) && (encodedType.Length > 6))
                {
                    if ((encodedType[3] == 'D') && (encodedType[6] == 'H'))
                    {
                        return true;
                    }
                    else if ((encodedType[3] == 'D') && (encodedType[6] == 'E'))
                    {
                        // This is the same pattern GetIsProtecEMS tests, so every EMS type is also
                        // protec HL.
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsProtecHL(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            return GetIsProtecHL(description.Identity.EncodedType);
        }

        /// <summary>
        /// Any encoded type with 'D' at index 3 counts as protec, whatever character is at index 6.
        /// </summary>
        private static bool GetIsProtec(string encodedType)
        {
            try
            {
                // Only index 3 is read, so four characters are enough to match.
                if ((encodedType != null) && (encodedType.Length > 3) && (encodedType[3] == 'D'))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        private static bool IsProtec(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription description = descriptionManager.GetDescription(device);
            if (description == null || description.Identity == null)
            {
                return false;
            }

            // Used only by GetFeedbackConfigurationData to split the state line and high line
            // cases into protec and non-protec branches.
            return GetIsProtec(description.Identity.EncodedType);
        }
    }
}
