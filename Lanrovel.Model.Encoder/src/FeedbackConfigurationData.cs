/*
 * A settings object with public read-write properties for feedback: which type is the default and
 * which is selected, which feedback kinds may be chosen, the resolver terminal, and the encoder
 * terminals with their interface lists. Only the constructor holds logic; it puts every property
 * into an off or empty state.
 */
using System.Collections.Generic;

namespace Lanrovel.Model.Encoder
{
    public class FeedbackConfigurationData
    {
        public FeedbackConfigurationData()
        {
            // Both type properties start as NoFeedback, which is also the enum's zero value.
            DefaultFeedbackType         = FeedbackType.NoFeedback;
            SelectedFeedbackType        = FeedbackType.NoFeedback;
            EnableNoFeedback            = false;
            EnableResolver              = false;
            EnableEncoder               = false;
            ResolverTerminal            = string.Empty;
            // The dictionary starts empty rather than null, so entries can be added right after
            // construction; the public setter can still replace it.
            EncoderTerminalsAndSupportedInterfaces  = new Dictionary<string, IList<string>>();
            SelectedEncoderTerminal     = string.Empty;
            UseMotorFeedbackForPositionControl = false;
            PositionSensorOnly          = false;
        }


        public FeedbackType DefaultFeedbackType
        {
            get;
            set;
        }

        public FeedbackType SelectedFeedbackType
        {
            get;
            set;
        }

        public bool EnableNoFeedback
        {
            get;
            set;
        }

        public bool EnableResolver
        {
            get;
            set;
        }


        public bool EnableEncoder
        {
            get;
            set;
        }

        public string ResolverTerminal
        {
            get;
            set;
        }

        public IDictionary<string, IList<string>> EncoderTerminalsAndSupportedInterfaces
        {
            get;
            set;
        }

        /// <summary>
        /// No code here ties this value to a key of EncoderTerminalsAndSupportedInterfaces; it
        /// starts as an empty string.
        /// </summary>
        public string SelectedEncoderTerminal
        {
            get;
            set;
        }

        public bool UseMotorFeedbackForPositionControl
        {
            get;
            set;
        }

        public bool PositionSensorOnly
        {
            get;
            set;
        }
    }
}
