/*
 * Offers resolver and encoder feedback choices for devices whose encoded type starts with E94AF
 * and converts the chosen feedback into code parameter writes. GetFeedbackConfigurationData and
 * GetFeedbackParameterization apply the same test, on the second character of the motor's product
 * info text and on allowed value 6 of code 0x06, so the no-feedback option and the 0x06 write
 * follow the same rule. Each public method first calls Is9400, which fetches the device
 * description anew; for other devices the methods return defaults or empty results.
 * Parameterization builds a list of CodeValue entries and passes it to
 * ConvertCodeValueListToResult, which keeps only entries the device knows and can parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    ///     The 94xx encoder commissioning.
    /// </summary>
    [StrategyComponent]
    public class EncoderCommissioning9400 : IEncoderCommissioning
    {
        #region Fields

        /// <summary>
        /// Terminal names reported in the configuration data: X7 is set as the resolver terminal
        /// and X8 is the key for the encoder interfaces.
        /// </summary>
        private const string X7 = "X7";

        private const string X8 = "X8";

        /// <summary>
        /// Backing field of ParameterManager; the property returns it as it stands after the
        /// injection attempt, without checking it again.
        /// </summary>
        private IIndexParameterManager parameterManager;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     Gets or sets the parameter manager.
        /// </summary>
        /// <value>
        ///     The parameter manager.
        /// </value>
        [Dependency]
        public IIndexParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    // Falls back to injecting services when the Unity container did not set the
                    // property.
                    SystemManager.InjectServices(this);
                }

                return parameterManager;
            }
            set { parameterManager = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// For other devices the returned data keeps its constructed defaults. For 9400 devices
        /// resolver on X7 and encoder on X8 are offered, with resolver as default.
        /// </summary>
        public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription)
        {
            FeedbackConfigurationData feedbackConfigurationData = new FeedbackConfigurationData();
            if (!Is9400(device))
            {
                return feedbackConfigurationData;
            }

            // No feedback is only allowed for asynchronous motors whose code 0x06 accepts value 6.
            feedbackConfigurationData.EnableNoFeedback = false;

            // Code 0x06 must exist and the motor text must be non-empty before the asynchronous
            // check runs; without a motor description EnableNoFeedback stays false.
            ICodeParameter codeParameter = EncoderCommissioning.GetCodeParameter(device, 0x06, 0);
            // A description whose LxdMotor or MotorIdentity is null would throw here; only the
            // text is checked for null or empty.
            if (codeParameter != null
                &&
                motorDescription != null
                &&
                !String.IsNullOrEmpty(motorDescription.LxdMotor.MotorIdentity.ProductInfoText))
            {
                //- Async
                if (motorDescription.LxdMotor.MotorIdentity.ProductInfoText.ToUpper()[1].Equals('A'))
                {
                    // The text is upper-cased before its second character is read, so a second
                    // character of a or A counts as asynchronous; then 6 must be an integer key in
                    // the allowed-value list of 0x06.
                    if (EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 0x06, 0, 6))
                    {
                        feedbackConfigurationData.EnableNoFeedback = true;
                    }
                }
            }

            // Resolver and encoder are enabled for every motor, and the resolver on X7 is the
            // default; the encoder is offered on X8 with the same four interfaces that
            // FilterEncoderDescriptions keeps.
            feedbackConfigurationData.EnableResolver = true;
            feedbackConfigurationData.EnableEncoder = true;
            feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces = new Dictionary<string, IList<string>>()
                {
                    {
                        X8,
                        new List<string>() { "TTL", "SinCos", "Hiperface", "EnDat" }
                    }
                };
            feedbackConfigurationData.DefaultFeedbackType = FeedbackType.Resolver;
            feedbackConfigurationData.ResolverTerminal = X7;

            return feedbackConfigurationData;
        }

        /// <summary>
        /// Returns an empty result for missing configuration data or a non-9400 device. Each branch
        /// mixes fixed values, values from the encoder description and SetDefaultValue entries that
        /// reset codes to their device defaults; ConvertCodeValueListToResult then drops codes the
        /// device lacks or whose value fails to parse.
        /// </summary>
        public IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>>
            GetFeedbackParameterization(IDevice device,
                                        int parameterOffset,
                                        IMotorDescription motorDescription,
                                        IEncoderDescription encoderDescription,
                                        FeedbackConfigurationData feedbackConfigurationData)
        {
            List<CodeValue> codeValueList = new List<CodeValue>();
            if (feedbackConfigurationData == null)
            {
                return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
            }

            if (!Is9400(device))
            {
                return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
            }

            // An unlisted feedback type adds nothing, and the result is then empty.
            switch (feedbackConfigurationData.SelectedFeedbackType)
            {
                case FeedbackType.None:

                    // No feedback writes 6 to code 0x06 only under the same asynchronous-motor
                    // condition used when offering the option, then writes 0 to 0x0244 and 0x024A
                    // whether or not that condition held.
                    ICodeParameter codeParameter = EncoderCommissioning.GetCodeParameter(device, 0x06, 0);
                    if (codeParameter != null
                        &&
                        motorDescription != null
                        &&
                        !String.IsNullOrEmpty(motorDescription.LxdMotor.MotorIdentity.ProductInfoText))
                    {
                        //- Async
                        if (motorDescription.LxdMotor.MotorIdentity.ProductInfoText.ToUpper()[1].Equals('A'))
                        {
                            if (EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 0x06, 0, 6))
                            {
                                codeValueList.Add(new CodeValue(0x06, 0, "6"));
                            }
                        }
                    }

                    codeValueList.Add(new CodeValue(0x0244, 0, "0"));
                    codeValueList.Add(new CodeValue(0x024A, 0, "0"));
                    // The codes reset in the resolver and encoder branches are not touched for no
                    // feedback and keep their present device values.
                    break;

                case FeedbackType.Resolver:

                    // Resolver selection writes 0 to 0x01EF; the encoder branch writes 1 to the
                    // same code.
                    codeValueList.Add(new CodeValue(0x01EF, 0, "0"));
                    // The resolver and encoder branches read motorDescription only when it is
                    // given.
                    if (motorDescription != null && motorDescription.LanrovelMotorIdC86 != 0)
                    {
                        // Code 58 subcode 1 gets -90 only for a motor with a non-zero
                        // LanrovelMotorIdC86; with a zero id, 58/1 is not written.
                        codeValueList.Add(new CodeValue(58, 1, "-90"));
                    }

                    // These codes are reset to their device defaults so values from a previous
                    // encoder setup do not remain.
                    EncoderCommissioning.SetDefaultValue(device, 80, 0, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 0x01A2, 0, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 0x01A1, 0, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 0x024A, 0, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 0x0B2E, 1, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 0x0B2E, 2, codeValueList);
                    EncoderCommissioning.SetDefaultValue(device, 0x0B2F, 0, codeValueList);

                    if (feedbackConfigurationData.UseMotorFeedbackForPositionControl)
                    {
                        // Value 10 for code 0x01EA is used only if the device lists it as allowed;
                        // otherwise 0 is written.
                        bool posSrcPosUseFeedbackAvailable =
                            EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 0x01EA, 0, 10);

                        if (posSrcPosUseFeedbackAvailable)
                        {
                            codeValueList.Add(new CodeValue(0x01EA, 0, "10"));
                        }
                        else
                        {
                            codeValueList.Add(new CodeValue(0x01EA, 0, "0"));
                        }
                    }
                    break;

                case FeedbackType.EncoderX8:
                    // Without an encoder description nothing is written for the encoder case.
                    if (encoderDescription != null)
                    {
                        // Encoder selection writes 1 to 0x01EF, and 58 subcode 2 gets 0 only for
                        // Hiperface or EnDat encoders on a motor with a non-zero
                        // LanrovelMotorIdC86.
                        codeValueList.Add(new CodeValue(0x01EF, 0, "1"));
                        if (motorDescription != null && motorDescription.LanrovelMotorIdC86 != 0)
                        {
                            if ((encoderDescription.EncoderInterface == "Hiperface") ||
                                (encoderDescription.EncoderInterface == "EnDat"))
                            {
                                codeValueList.Add(new CodeValue(58, 2, "0"));
                            }
                        }

                        if (encoderDescription.EncoderInterface == "Hiperface")
                        {
                            // A boot time entry for 0x019C is added only when the device has the
                            // parameter and its default parses as an integer; otherwise no boot
                            // time is written even if the encoder gives one.
                            ICodeParameter code = EncoderCommissioning.GetCodeParameter(device, 0x019C, 0);
                            int iPar;
                            if (
                                (code != null)
                                &&
                                (code.DefaultValue != null)
                                &&
                                int.TryParse(code.DefaultValue.ToString(), out iPar))
                            {
                                // The boot time is raised to the encoder's value only if it
                                // exceeds the device default. Example: default 50, encoder 200
                                // gives 200; encoder 30 gives 50. Note the check parses
                                // DefaultValue.ToString(), not DefaultValue.Value.
                                if ((encoderDescription.BootTime > 0) && (encoderDescription.BootTime > iPar))
                                {
                                    codeValueList.Add(
                                        new CodeValue(0x019C, 0,
                                                      encoderDescription.BootTime.ToString(CultureInfo.InvariantCulture))
                                        );
                                }
                                else
                                {
                                    codeValueList.Add(new CodeValue(0x019C, 0, iPar.ToString(CultureInfo.InvariantCulture))
                                        );
                                }
                            }
                        }

                        // Zero or negative encoder values are treated as not given and leave these
                        // codes unwritten.
                        if (encoderDescription.HiperfaceTypeId > 0)
                        {
                            codeValueList.Add(
                                new CodeValue(0x019E, 0,
                                              encoderDescription.HiperfaceTypeId.ToString(CultureInfo.InvariantCulture))
                                );
                        }

                        if (encoderDescription.AbsoluteRevolutions > 0)
                        {
                            codeValueList.Add(
                                new CodeValue(
                                    0x019F,
                                    0,
                                    encoderDescription.AbsoluteRevolutions.ToString(CultureInfo.InvariantCulture))
                                );
                        }

                        // Example: Increments 2048 writes "2048" to 0x01A4, while Increments 0
                        // adds nothing and leaves the device value as it is.
                        if (encoderDescription.Increments > 0)
                        {
                            codeValueList.Add(new CodeValue(0x01A4, 0,
                                                            encoderDescription.Increments.ToString(
                                                                CultureInfo.InvariantCulture)));
                        }

                        if (encoderDescription.SupplyVoltage > 0)
                        {
                            codeValueList.Add(new CodeValue(0x01A5, 0,
                                                            encoderDescription.SupplyVoltage.ToString(
                                                                CultureInfo.InvariantCulture)));
                        }

                        // Interface names are compared case-sensitively here, while filtering uses
                        // upper case; an unmatched name leaves 0x01A6 unwritten.
                        switch (encoderDescription.EncoderInterface)
                        {
                            // Example: SinCos writes 1 and SSI writes 4 to 0x01A6;
                            // FilterEncoderDescriptions does not keep SSI encoders, so SSI reaches
                            // this point only through descriptions passed in by other routes.
                            case "TTL":
                                codeValueList.Add(new CodeValue(0x01A6, 0, "0"));
                                break;
                            case "SinCos":
                                codeValueList.Add(new CodeValue(0x01A6, 0, "1"));
                                break;
                            case "Hiperface":
                                codeValueList.Add(new CodeValue(0x01A6, 0, "2"));
                                break;
                            case "EnDat":
                                codeValueList.Add(new CodeValue(0x01A6, 0, "3"));
                                break;
                            case "SSI":
                                codeValueList.Add(new CodeValue(0x01A6, 0, "4"));
                                break;
                        }

                        // Code 0x01AB is reset to its default only for TTL encoders; for other
                        // interfaces its present value stays.
                        if (encoderDescription.EncoderInterface == "TTL")
                        {
                            EncoderCommissioning.SetDefaultValue(device, 0x01AB, 0, codeValueList);
                        }

                        // 0x0244 and 0x0259 are reset to their defaults for every encoder
                        // interface.
                        EncoderCommissioning.SetDefaultValue(device, 0x0244, 0, codeValueList);
                        EncoderCommissioning.SetDefaultValue(device, 0x0259, 0, codeValueList);

                        // Same rule as in the resolver branch: 0x01EA gets 10 if the device lists
                        // it as allowed, else 0.
                        if (feedbackConfigurationData.UseMotorFeedbackForPositionControl)
                        {
                            bool posSrcPosUseFeedbackAvailable =
                                EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 0x01EA, 0, 10);

                            if (posSrcPosUseFeedbackAvailable)
                            {
                                codeValueList.Add(new CodeValue(0x01EA, 0, "10"));
                            }
                            else
                            {
                                codeValueList.Add(new CodeValue(0x01EA, 0, "0"));
                            }
                        }
                    }

                    break;
            }

            return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
        }

        public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset,
                                                                         IEncoderDescription encoderDescription)
        {
            // No filter time is derived; 0 is always returned.
            return new Result<double, IParameterValue>(0);
        }

        public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device,
                                                                                 ReadOnlyCollection<IEncoderDescription>
                                                                                     encoderDescriptions)
        {
            // Non-9400 devices get an empty list even when the input holds matching encoders.
            List<IEncoderDescription> filteredEncoderDescriptions = new List<IEncoderDescription>();
            if (!Is9400(device))
            {
                return new ReadOnlyCollection<IEncoderDescription>(filteredEncoderDescriptions);
            }

            foreach (IEncoderDescription encoderDescription in encoderDescriptions)
            {
                if (encoderDescription.LxdEncoder != null)
                {
                    // Only encoders whose "Encoder Interface" item is TTL, SinCos, Hiperface or
                    // EnDat, in any case, are kept; others are dropped.
                    DorsaVo.LXDDataItem dataItem = encoderDescription.LxdEncoder.GetDataItem("Encoder Interface");

                    // Comparison is made on the upper-cased value, so "Sincos" becomes "SINCOS"
                    // and is kept, while "SSI" is dropped.
                    if (dataItem != null)
                    {
                        if (dataItem.Value.ToUpperInvariant().Equals("TTL") ||
                            dataItem.Value.ToUpperInvariant().Equals("SINCOS") ||
                            dataItem.Value.ToUpperInvariant().Equals("HIPERFACE") ||
                            dataItem.Value.ToUpperInvariant().Equals("ENDAT"))
                        {
                            filteredEncoderDescriptions.Add(encoderDescription);
                        }
                    }
                }
            }

            return new ReadOnlyCollection<IEncoderDescription>(filteredEncoderDescriptions);
        }

        /// <summary>
        /// A null encoded type would throw NullReferenceException; the caller only checks Identity
        /// for null.
        /// </summary>
        private static bool Is9400(String encodedType)
        {
            // Ordinal, case-insensitive prefix test: a type starting with "E94AF" or "e94af"
            // matches, while the same letters later in the string do not.
            return encodedType.StartsWith("E94AF", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false when the description service, the description or its identity is missing,
        /// so such devices get the non-9400 defaults from every public method.
        /// </summary>
        private static bool Is9400(IDevice device)
        {
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager == null)
            {
                return false;
            }

            IDeviceDescription deviceDescription = descriptionManager.GetDescription(device);
            if ((deviceDescription == null) || (deviceDescription.Identity == null))
            {
                return false;
            }

            return Is9400(deviceDescription.Identity.EncodedType);
        }

        #endregion Methods
    }
}
