/*
 * Decides which feedback options an 8400 BaseLine device offers and turns the user's choice into a
 * set of code parameter writes. The offered options and the encoder filter apply only when IsMotec
 * holds and the device identity version is at least MotecVersion; otherwise
 * GetFeedbackConfigurationData returns an unchanged FeedbackConfigurationData and
 * FilterEncoderDescriptions returns an empty list. GetFeedbackParameterization collects CodeValue
 * entries, using SetDefaultValue and HasCodeParameterWithAllowedValue from EncoderCommissioning,
 * and hands the list to ConvertCodeValueListToResult, which drops entries the device cannot parse.
 * The device type is looked up through IDescriptionManager again on each call rather than stored.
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
    ///     The 8400 BaseLine Encoder Strategy.
    /// </summary>
    [StrategyComponent]
    public class EncoderCommissioning8400BaseLine : IEncoderCommissioning
    {
        #region Fields

        /// <summary>
        /// Terminal key used both in the offered terminals and to match the selected terminal in
        /// GetFeedbackParameterization.
        /// </summary>
        private const string Di1Di2 = "DI1|DI2";

        private static readonly Version MotecVersion = new Version(2, 0, 0, 0);

        /// <summary>
        /// Backing field of ParameterManager; the getter calls SystemManager.InjectServices while
        /// it is null and then returns the field without checking it again.
        /// </summary>
        private ICodeParameterManager parameterManager;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     Gets or sets the parameter manager.
        /// </summary>
        /// <value>
        ///     The parameter manager.
        /// </value>
        [Dependency]
        public ICodeParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return parameterManager;
            }
            set { parameterManager = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Starts from a new FeedbackConfigurationData and changes it only for Motec devices at
        /// MotecVersion or higher, which get no feedback and an encoder enabled, the resolver
        /// disabled and no feedback as the default.
        /// </summary>
        public FeedbackConfigurationData GetFeedbackConfigurationData(IDevice device, IMotorDescription motorDescription)
        {
            FeedbackConfigurationData feedbackConfigurationData = new FeedbackConfigurationData();

            IDeviceDescription description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            // GetDescription's result and Identity are dereferenced without null checks here,
            // unlike in IsMotec.
            if (IsMotec(device) &&
                description.Identity.Version >= MotecVersion)
            {
                feedbackConfigurationData.EnableNoFeedback = true;
                feedbackConfigurationData.EnableResolver = false;
                feedbackConfigurationData.EnableEncoder = true;
                // The single terminal with HTL as its only interface matches
                // FilterEncoderDescriptions, which keeps only encoders whose interface item reads
                // HTL.
                feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces =
                    new Dictionary<string, IList<string>>()
                        {
                            {
                                Di1Di2,
                                new List<string>() { "HTL" }
                            }
                        };
                feedbackConfigurationData.DefaultFeedbackType = FeedbackType.None;
            }

            return feedbackConfigurationData;
        }

        /// <summary>
        /// Returns an empty result when no configuration is given, the device is not Motec, or the
        /// selected type is neither None nor EncoderX8. ConvertCodeValueListToResult drops codes
        /// the device lacks, so a missing code shrinks the result instead of causing an error.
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

            // Parameterization checks only the Motec type, not the version used for the offered
            // options.
            if (IsMotec(device))
            {
                switch (feedbackConfigurationData.SelectedFeedbackType)
                {
                    // No feedback writes 0 to code 495 and resets code 498 subcode 1 to its device
                    // default; if the device lacks 498/1, only the 495 entry remains.
                    case FeedbackType.None:
                        codeValueList.Add(new CodeValue(495, 0, "0"));
                        EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                        break;
                    case FeedbackType.EncoderX8:
                        if (encoderDescription != null)
                        {
                            // Only the DI1|DI2 terminal is handled; any other terminal yields an
                            // empty result.
                            if (feedbackConfigurationData.SelectedEncoderTerminal == Di1Di2)
                            {
                                // For an encoder on DI1|DI2, 495 gets 1, 115/1 gets 2, 420/1 gets
                                // the encoder increments and 496 gets 1, while 425/1, 498/1 and
                                // 586 are set back to their device defaults.
                                codeValueList.Add(new CodeValue(495, 0, "1"));
                                codeValueList.Add(new CodeValue(115, 1, "2"));
                                // Increments are written as given, even when zero.
                                codeValueList.Add(
                                    new CodeValue(
                                        420, 1, encoderDescription.Increments.ToString(CultureInfo.InvariantCulture)));
                                EncoderCommissioning.SetDefaultValue(device, 425, 1, codeValueList);
                                codeValueList.Add(new CodeValue(496, 0, "1"));
                                EncoderCommissioning.SetDefaultValue(device, 498, 1, codeValueList);
                                EncoderCommissioning.SetDefaultValue(device, 586, 0, codeValueList);

                                if (feedbackConfigurationData.UseMotorFeedbackForPositionControl)
                                {
                                    ICodeParameter parameter = EncoderCommissioning.GetCodeParameter(device, 490, 0);
                                    // Code 490 gets 10 when allowed, else 1, and is left untouched
                                    // when the device has no allowed-value list for it.
                                    if ((parameter != null) &&
                                        (parameter.Option is IAllowedValueList))
                                    {
                                        // HasCodeParameterWithAllowedValue looks up code 490 again
                                        // and compares its integer keys; since the outer check
                                        // already found an allowed-value list, false here means 10
                                        // is not among its keys.
                                        bool posSrcFeedBackAvailable =
                                            EncoderCommissioning.HasCodeParameterWithAllowedValue(device, 490, 0, 10);

                                        if (posSrcFeedBackAvailable)
                                        {
                                            codeValueList.Add(new CodeValue(490, 0, "10"));
                                        }
                                        else
                                        {
                                            codeValueList.Add(new CodeValue(490, 0, "1"));
                                        }
                                    }
                                }
                            }
                        }

                        break;
                }
            }

            return EncoderCommissioning.ConvertCodeValueListToResult(device, codeValueList);
        }

        public IResult<double, IParameterValue> GetActualSpeedFilterTime(IDevice device, int parameterOffset,
                                                                         IEncoderDescription encoderDescription)
        {
            // Returns 0 without reading the device or the encoder description, so this strategy
            // supplies no filter time.
            return new Result<double, IParameterValue>(0);
        }

        /// <summary>
        /// Keeps, in input order, the encoders whose LXD data item Encoder Interface reads HTL in
        /// any letter case, for example "htl" or "Htl"; descriptions without LXD data or without
        /// that item are skipped. For non-Motec devices or versions below MotecVersion the list is
        /// empty even when HTL encoders are passed in.
        /// </summary>
        public ReadOnlyCollection<IEncoderDescription> FilterEncoderDescriptions(IDevice device,
                                                                                 ReadOnlyCollection<IEncoderDescription>
                                                                                     encoderDescriptions)
        {
            List<IEncoderDescription> filteredEncoderDescriptions = new List<IEncoderDescription>();

            IDeviceDescription description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            if (IsMotec(device) &&
                description.Identity.Version >= MotecVersion)
            {
                foreach (IEncoderDescription encoderDescription in encoderDescriptions)
                {
                    if (encoderDescription.LxdEncoder != null)
                    {
                        DorsaVo.LXDDataItem dataItem = encoderDescription.LxdEncoder.GetDataItem("Encoder Interface");

                        if (dataItem != null)
                        {
                            if (dataItem.Value.ToUpperInvariant().Equals("HTL"))
                            {
                                filteredEncoderDescriptions.Add(encoderDescription);
                            }
                        }
                    }
                }
            }
            return new ReadOnlyCollection<IEncoderDescription>(filteredEncoderDescriptions);
        }

        /// <summary>
        /// True when the encoded type has more than seven characters and its fourth and fifth
        /// characters are D and F; a type of eight or more characters starting with E84DF passes,
        /// while one of only seven characters fails even if those characters match.
        /// </summary>
        private static bool GetIsMotec(string encodedType)
        {
            try
            {
                // Der EncodedType wird jetzt seit dem 28.01.2015 anders aufgebaut.
                // z.B. E84DFSEVKSOEG0B20A10C01S011XX  =>  E84 | DFS | EVKSOE | 1.2kW...
                if (encodedType != null && encodedType.Length > 7 && encodedType[3] == 'D' && encodedType[4] == 'F')
                {
                    return
                        true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Returns false when the description service, the description or its identity is missing,
        /// so such devices are handled as non-Motec.
        /// </summary>
        private static bool IsMotec(IDevice device)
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

            return GetIsMotec(deviceDescription.Identity.EncodedType);
        }

        #endregion Methods
    }
}
