/*
 * Decides whether feedback commissioning is offered for a device: each listed 8400 variant
 * qualifies outright, while a Motec device qualifies only when the identity version in its
 * description is at least 2.0.0.0.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
	public class FeedbackCommissioningExtension : IFeedbackCommissioningExtension
    {
        private static readonly Version MotecVersion = new Version(2, 0, 0, 0);

        public object Context { get; set; }

        public bool FeedbackSupported(Model.Device.IDevice device)
        {
            if (Utility.Is8400SL(device) || Utility.Is8400HL(device) || Utility.Is8400TL(device) || 
                Utility.Is8400ProtecSL(device) || Utility.Is8400ProtecHL(device) || Utility.Is8400ProtecEms(device))
            {
                return true;
            }

            return Utility.Is8400Motec(device) && SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity.Version >= MotecVersion;
        }
    }
}
