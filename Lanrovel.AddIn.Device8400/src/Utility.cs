namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    using System;
    using System.Linq;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// The communication module of a Motec device, as its reset options tell them apart.
    /// </summary>
    internal enum MotecDeviceModule
    {
        None,
        Can,
        CanSafety,
        Other,
    }

    /// <summary>
    /// Tells the 8400 lines apart by their encoded type (written for the build from its callers): E84, then
    /// A (cabinet) or D (decentralized), F, G (or Y for an OEM device), then the line: B BaseLine,
    /// S StateLine, H HighLine, T TopLine, V Motec; a decentralized StateLine or HighLine is a Protec, E a
    /// Protec EMS.
    /// </summary>
    internal static class Utility
    {
        public static bool Is8400BL(string encodedType) => Starts(encodedType, "E84AFGB");

        public static bool Is8400Motec(string encodedType) => Starts(encodedType, "E84DFGV");

        public static bool Is8400Motec(IDevice device) => Is8400Motec(EncodedType(device));

        public static bool Is8400MotecOem(IDevice device) => Starts(EncodedType(device), "E84DFYV");

        public static bool Is8400SL(IDevice device) => Starts(EncodedType(device), "E84AFGS");

        public static bool Is8400HL(IDevice device) => Starts(EncodedType(device), "E84AFGH");

        public static bool Is8400TL(IDevice device) => Starts(EncodedType(device), "E84AFGT");

        public static bool Is8400ProtecSL(IDevice device) => Starts(EncodedType(device), "E84DFGS");

        public static bool Is8400ProtecHL(IDevice device) => Starts(EncodedType(device), "E84DFGH");

        public static bool Is8400ProtecEms(IDevice device) => Starts(EncodedType(device), "E84DFGE");

        /// <summary>
        /// Gives the Motec's communication module: a CAN module (its encoded type's eighth letter C), with or
        /// without a safety module (E84DCS...) beside it.
        /// </summary>
        public static MotecDeviceModule GetDeviceModuleForMotec(IDevice device)
        {
            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            var types = SystemManager.GetService<IDeviceModuleManager>().GetDeviceModules(device)
                .Select(module => descriptionManager.GetDescription(module)?.Identity?.EncodedType ?? string.Empty).ToList();
            if (types.Count == 0)
            {
                return MotecDeviceModule.None;
            }

            var hasSafety = types.Any(type => Starts(type, "E84DCS"));
            var hasCan = types.Any(type => !Starts(type, "E84DCS") && type.Length >= 8 && char.ToUpperInvariant(type[7]) == 'C');
            return hasCan ? (hasSafety ? MotecDeviceModule.CanSafety : MotecDeviceModule.Can) : MotecDeviceModule.Other;
        }

        private static string EncodedType(IDevice device) => device == null ? null : SystemManager.GetService<IDescriptionManager>().GetDescription(device)?.Identity?.EncodedType;

        private static bool Starts(string encodedType, string prefix) => encodedType != null && encodedType.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
    }
}
