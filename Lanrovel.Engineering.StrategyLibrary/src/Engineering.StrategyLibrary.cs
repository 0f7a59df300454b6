namespace Lanrovel.Engineering.StrategyLibrary {
    using System;
    
    
    /// <summary>
    /// This is generated wrapper code. Each property looks up a resource by the exact key shown, so
    /// renaming a key in the resource file without updating it here returns null rather than
    /// failing at compile time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The manager is created lazily on first use. Without a lock, two threads may each
            // create one, and the last assignment wins. This does no harm, because both managers
            // read the same resources.
            get {
                if ((resourceMan == null)) {
                    // The base name must match the embedded resource's namespace-qualified name.
                    // If it does not, lookups throw MissingManifestResourceException when first
                    // used.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Engineering.StrategyLibrary.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // When the culture is null, ResourceManager uses the current UI culture of the
                // calling thread for every lookup.
                return resourceCulture;
            }
            set {
                // Setting the culture affects every property of this class for all threads, since
                // the field is static.
                resourceCulture = value;
            }
        }

        internal static string AnalogInput {
            get {
                return ResourceManager.GetString("AnalogInput", resourceCulture);
            }
        }

        internal static string AnalogInputChannel {
            get {
                return ResourceManager.GetString("AnalogInputChannel", resourceCulture);
            }
        }

        internal static string AnalogOutput {
            get {
                return ResourceManager.GetString("AnalogOutput", resourceCulture);
            }
        }

        internal static string AnalogOutputChannel {
            get {
                return ResourceManager.GetString("AnalogOutputChannel", resourceCulture);
            }
        }

        internal static string AxisName1 {
            get {
                return ResourceManager.GetString("AxisName1", resourceCulture);
            }
        }

        internal static string AxisName2 {
            get {
                return ResourceManager.GetString("AxisName2", resourceCulture);
            }
        }

        internal static string CounterChannel {
            get {
                return ResourceManager.GetString("CounterChannel", resourceCulture);
            }
        }

        internal static string DigitalInput {
            get {
                return ResourceManager.GetString("DigitalInput", resourceCulture);
            }
        }

        internal static string DigitalInputByte {
            get {
                return ResourceManager.GetString("DigitalInputByte", resourceCulture);
            }
        }

        internal static string DigitalInputChannel {
            get {
                return ResourceManager.GetString("DigitalInputChannel", resourceCulture);
            }
        }

        internal static string DigitalOutput {
            get {
                return ResourceManager.GetString("DigitalOutput", resourceCulture);
            }
        }

        internal static string DigitalOutputByte {
            get {
                return ResourceManager.GetString("DigitalOutputByte", resourceCulture);
            }
        }

        internal static string DigitalOutputChannel {
            get {
                return ResourceManager.GetString("DigitalOutputChannel", resourceCulture);
            }
        }

        internal static string DO2PWM {
            get {
                return ResourceManager.GetString("DO2PWM", resourceCulture);
            }
        }

        internal static string ErrorDeviceModuleMissingOrIncompatible {
            get {
                return ResourceManager.GetString("ErrorDeviceModuleMissingOrIncompatible", resourceCulture);
            }
        }

        internal static string ErrorInvalidParameterFile {
            get {
                return ResourceManager.GetString("ErrorInvalidParameterFile", resourceCulture);
            }
        }

        internal static string FunctionAnalogInput {
            get {
                return ResourceManager.GetString("FunctionAnalogInput", resourceCulture);
            }
        }

        internal static string FunctionAnalogInputModule {
            get {
                return ResourceManager.GetString("FunctionAnalogInputModule", resourceCulture);
            }
        }

        internal static string FunctionAnalogModule {
            get {
                return ResourceManager.GetString("FunctionAnalogModule", resourceCulture);
            }
        }

        internal static string FunctionAnalogOutput {
            get {
                return ResourceManager.GetString("FunctionAnalogOutput", resourceCulture);
            }
        }

        internal static string FunctionAnalogOutputModule {
            get {
                return ResourceManager.GetString("FunctionAnalogOutputModule", resourceCulture);
            }
        }

        internal static string FunctionCounter {
            get {
                return ResourceManager.GetString("FunctionCounter", resourceCulture);
            }
        }

        internal static string FunctionCounterModule {
            get {
                return ResourceManager.GetString("FunctionCounterModule", resourceCulture);
            }
        }

        internal static string LogbookColumnCiA402ErrorCode {
            get {
                return ResourceManager.GetString("LogbookColumnCiA402ErrorCode", resourceCulture);
            }
        }

        internal static string LogbookColumnCount {
            get {
                return ResourceManager.GetString("LogbookColumnCount", resourceCulture);
            }
        }

        internal static string LogbookColumnErrorDescription {
            get {
                return ResourceManager.GetString("LogbookColumnErrorDescription", resourceCulture);
            }
        }

        internal static string LogbookColumnErrorSource {
            get {
                return ResourceManager.GetString("LogbookColumnErrorSource", resourceCulture);
            }
        }

        internal static string LogbookColumnMessageType {
            get {
                return ResourceManager.GetString("LogbookColumnMessageType", resourceCulture);
            }
        }

        internal static string LogbookColumnPoweronTimeMeter {
            get {
                return ResourceManager.GetString("LogbookColumnPoweronTimeMeter", resourceCulture);
            }
        }

        internal static string LogbookColumnQuantity {
            get {
                return ResourceManager.GetString("LogbookColumnQuantity", resourceCulture);
            }
        }

        internal static string LogbookColumnText {
            get {
                return ResourceManager.GetString("LogbookColumnText", resourceCulture);
            }
        }

        internal static string LogbookColumnTime {
            get {
                return ResourceManager.GetString("LogbookColumnTime", resourceCulture);
            }
        }

        internal static string LogbookColumnUnit {
            get {
                return ResourceManager.GetString("LogbookColumnUnit", resourceCulture);
            }
        }

        internal static string LogbookInvalidValue {
            get {
                return ResourceManager.GetString("LogbookInvalidValue", resourceCulture);
            }
        }

        internal static string LogbookStateAborted {
            get {
                return ResourceManager.GetString("LogbookStateAborted", resourceCulture);
            }
        }

        internal static string LogbookStateError {
            get {
                return ResourceManager.GetString("LogbookStateError", resourceCulture);
            }
        }

        internal static string LogbookStateInitialize {
            get {
                return ResourceManager.GetString("LogbookStateInitialize", resourceCulture);
            }
        }

        internal static string LogbookStateLoading {
            get {
                return ResourceManager.GetString("LogbookStateLoading", resourceCulture);
            }
        }

        internal static string LogbookStateSuccess {
            get {
                return ResourceManager.GetString("LogbookStateSuccess", resourceCulture);
            }
        }

        internal static string LogbookUnknownMessage {
            get {
                return ResourceManager.GetString("LogbookUnknownMessage", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap message_abbort_16x16 {
            get {
                // GetObject returns null for a missing key. The cast then yields a null Bitmap
                // instead of throwing.
                object obj = ResourceManager.GetObject("message_abbort_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Module {
            get {
                return ResourceManager.GetString("Module", resourceCulture);
            }
        }

        internal static string ModuleConfiguration {
            get {
                return ResourceManager.GetString("ModuleConfiguration", resourceCulture);
            }
        }

        internal static string ModuleString {
            get {
                return ResourceManager.GetString("ModuleString", resourceCulture);
            }
        }

        internal static string ParametersetNotSaved {
            get {
                return ResourceManager.GetString("ParametersetNotSaved", resourceCulture);
            }
        }

        internal static string RS232 {
            get {
                return ResourceManager.GetString("RS232", resourceCulture);
            }
        }

        internal static string RS485 {
            get {
                return ResourceManager.GetString("RS485", resourceCulture);
            }
        }

        internal static string SlotAnalogModule {
            get {
                return ResourceManager.GetString("SlotAnalogModule", resourceCulture);
            }
        }

        internal static string SlotCounterModule {
            get {
                return ResourceManager.GetString("SlotCounterModule", resourceCulture);
            }
        }

        internal static string SlotDI2TimeStamp {
            get {
                return ResourceManager.GetString("SlotDI2TimeStamp", resourceCulture);
            }
        }

        internal static string SlotDO2PWM {
            get {
                return ResourceManager.GetString("SlotDO2PWM", resourceCulture);
            }
        }

        internal static string SlotDO2TimeStamp {
            get {
                return ResourceManager.GetString("SlotDO2TimeStamp", resourceCulture);
            }
        }

        internal static string SlotRS232 {
            get {
                return ResourceManager.GetString("SlotRS232", resourceCulture);
            }
        }

        internal static string SlotRS485 {
            get {
                return ResourceManager.GetString("SlotRS485", resourceCulture);
            }
        }

        internal static string SpeedTooltip8400 {
            get {
                return ResourceManager.GetString("SpeedTooltip8400", resourceCulture);
            }
        }

        internal static string SpeedTooltipi700 {
            get {
                return ResourceManager.GetString("SpeedTooltipi700", resourceCulture);
            }
        }

        internal static string TechnologyModule {
            get {
                return ResourceManager.GetString("TechnologyModule", resourceCulture);
            }
        }

        internal static string TimesDigitalInput {
            get {
                return ResourceManager.GetString("TimesDigitalInput", resourceCulture);
            }
        }

        internal static string Timestamp1 {
            get {
                return ResourceManager.GetString("Timestamp1", resourceCulture);
            }
        }

        internal static string Timestamp2 {
            get {
                return ResourceManager.GetString("Timestamp2", resourceCulture);
            }
        }

        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        internal static string WritingFile {
            get {
                return ResourceManager.GetString("WritingFile", resourceCulture);
            }
        }
    }
}
namespace Lanrovel.Engineering.StrategyLibrary
{
    using System;
    using System.Text;
    using Lanrovel.Model.Device;
    using Lanrovel.Strategies.SliceIO;

    /// <summary>
    /// Strategy for accessing the module data for the 
    /// SliceIO c5xx modules
    /// </summary>
    [StrategyComponent]
    public class SliceIOModuleDataAccessC5xx : SliceIOModuleDataAccessEtherCAT
    {
        /// <summary>
        /// Verifies if the module is analog
        /// </summary>
        /// <param name="module">The module to be checked</param>
        /// <returns>True for analog modules, false otherwise</returns>
        public override bool IsAnalog(IDeviceModule module)
        {
            // A null module is treated as "not analog" rather than raising an error, so callers
            // can pass an empty slot without checking it first.
            if (module == null)
            {
                return false;
            }
            // The description is looked up before the type code is read, because the code lives on
            // the description's identity and not on the module itself.
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
            {
                return false;
            }
            // The type code is held as text. A value that is not a valid Int32 (empty,
            // non-numeric, or outside the Int32 range) makes the module count as not analog.
            int encodedType;
            if (!Int32.TryParse(moduleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }
            // Every code listed here must also appear in IsInput or IsOutput, and in
            // GetNumberOfChannels, or the module will be reported as analog with no direction or
            // no channels. The AIO CAN codes at the end are listed only in IsOutput, not in
            // IsInput.
            switch (encodedType)
            {
                // Each label ends in "(raw)". The same numbers recur in IsInput, IsOutput and
                // GetNumberOfChannels, so a code added or removed here should be changed in those
                // places too.
                case 67179971: // i/o AIO 2U Simul. 12 Bit P-364 (raw)
                case 67245507: // i/o AIO 2U Simul. 12 Bit P-364a (raw)
                case 67310915: // i/o AIO 2U Simul. 12 Bit P-365 (raw)
                case 67376580: // i/o AIO 2U Simul. 12 Bit P-366 (raw)
                case 67442116: // i/o AIO 2U Simul. 12 Bit P-367 (raw)
                case 67507524: // i/o AIO 2U AD5 2U Current C 14 Bit P-321 (raw)
                case 67835203: // i/o AIO 2U AD5/PT100 C 14 Bit P-337 (raw) 
                case 67900739: // i/o AIO 2U AD5/PT100 C 14 Bit P-337a (raw)
                case 83961304: // i/o AIO 4U Simul Out 4% +/-10V 0-20mA P-664 (raw) 67 i/o
                case 84026840: // i/o AIO 4U Simul. 12 Bit P-664a (raw) 67 i/o
                case 84092384: // i/o AIO 4U Simul 12Bit P665 (raw)
                case 84157920: // i/o AIO-821 Simul Out 12 Bit  P-666 (raw)
                case 335746371: // i/o AIO 2U Simul In + Out 12 Bit P-367 (raw) 67 i/o
                case 335942980: // i/o AIO 2U Simul In + Out 12 Bit P-368 (raw) 67 i/o
                case 336270659: // i/o AIO 2U AD4 Out2 12 Bit P-361 (raw) 67i/o
                case 336336195: // i/o AIO 2U AD4 Out2 12 Bit P-361a (raw) 67i/o
                case 352396760: // i/o AIO CAN 4AO 4AI received data (raw data), request: 4AO 4AI
                case 352462296: // i/o AIO CAN 8AO 4AI received data (raw data), request: 8AO 4AI
                case 352527840: // i/o AIO CAN 4AO 4AI received data (raw data), request: 4AO 8AI
                case 352593376: // i/o AIO CAN 4AO 8AI received data (raw data), request: 4AO 4AI
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifies if the module is a counter module
        /// </summary>
        /// <param name="module">The module to be checked</param>
        /// <returns>True for counter modules, false otherwise</returns>
        public override bool IsCounter(IDeviceModule module)
        {
            // A null module, a missing description or an unparsable type code all give false, the
            // same as an unknown code.
            if (module == null)
            {
                return false;
            }
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
            {
                return false;
            }
            int encodedType;
            if (!Int32.TryParse(moduleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }
            // The counter codes overlap the DIGI B and ENC entries in GetNumberOfChannels, which
            // gives the first two one channel and the last six two channels.
            switch (encodedType)
            {
                case 146880512: // i/o DIGI B 1U 2 In/2 DigOut
                case 146946049: // i/o DIGI B 1U 2 In/2 DigOut Inc
                case 147011594: // i/o ENC    1U Encoder
                case 147077259: // i/o ENC    1U Encoder Inc
                case 415315968: // i/o AIO Status i/o CTinc  2 Counter frequency
                case 415381505: // i/o AIO Status i/o CTinc  2 Counter Timestamp
                case 415447050: // i/o CTinc 2 CTR time-stamp
                case 415512715: // i/o CTinc 2 CTR mm:ss:µms
                    return true;
                default:
                    return false;
            }
        }
    
        /// <summary>
        /// Verifies if the module is a 
        /// specified type
        /// </summary>
        /// <param name="module">The module to be checked</param>
        /// <param name="sliceIOModuleType">The slice IO module type to be checked</param>
        /// <returns>True if the module is the specified type, false otherwise</returns>
        public override bool IsSpecifiedModule(IDeviceModule module, SliceIOModuleType sliceIOModuleType)
        {
            // All three candidates start at zero. A module type not named in the switch below
            // leaves all three at zero.
            Int32 sliceIOModuleEncodedType = 0x0;
            Int32 sliceIOModuleExtKeyEncodedType = 0x0;
            // Only the two AIO 6U sensor types set this third code. For every other type it stays
            // zero.
            Int32 sliceIOModuleExtKeyEncodedTypeB5 = 0x0;
      
            if (module == null)
            {
                return false;
            }

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
            {
                return false;
            }

            // Each supported type is matched by a base code and an extended-key code. The two
            // sensor types also have a third variant. A module matches if its code equals any of
            // these.
            switch (sliceIOModuleType)
            {
                case SliceIOModuleType.DIGI_B_2DI:
                    sliceIOModuleEncodedType = 251742145;
                    sliceIOModuleExtKeyEncodedType = 520177601;
                    break;
                case SliceIOModuleType.DIGI_B_2DI_3V3:
                    sliceIOModuleEncodedType = 255940577;
                    sliceIOModuleExtKeyEncodedType = 524376033;
                    break;
                case SliceIOModuleType.DIGI_B_4DI:
                    sliceIOModuleEncodedType = 163674112;
                    sliceIOModuleExtKeyEncodedType = 432109568;
                    break;
                case SliceIOModuleType.DIGI_B_2DI_2DO:
                    sliceIOModuleEncodedType = 151079040;
                    sliceIOModuleExtKeyEncodedType = 419514496;
                    break;
                case SliceIOModuleType.AIO_6U_SENSOR:
                    sliceIOModuleEncodedType = 234948352;
                    // For the sensor types, the extended-key code is smaller than the base code,
                    // so do not assume the extended key is always the larger number.
                    sliceIOModuleExtKeyEncodedType = 167844879;
                    sliceIOModuleExtKeyEncodedTypeB5 = 503383808;
                    break;
                case SliceIOModuleType.AIO_6U_SENSOR_BLOCKFORMAT:
                    sliceIOModuleEncodedType = 239146752;
                    sliceIOModuleExtKeyEncodedType = 172039199;
                    sliceIOModuleExtKeyEncodedTypeB5 = 507582208;
                    break;
            }

            // The description is checked for null before the code is parsed, so a missing
            // description returns false without touching Identity.
            Int32 encodedType;
            if (!Int32.TryParse(moduleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }
            // This is a plain equality test against up to three codes. There is no range or mask
            // matching, so every variant of a module type must be listed explicitly above.
            return ((encodedType == sliceIOModuleEncodedType) || (encodedType == sliceIOModuleExtKeyEncodedType) || (encodedType == sliceIOModuleExtKeyEncodedTypeB5));
        }

        /// <summary>
        /// Verifies if the module is an input module
        /// </summary>
        /// <param name="module">The module to be checked</param>
        /// <returns>True for input modules, false otherwise</returns>
        public override bool IsInput(IDeviceModule module)
        {
            // As in the other checks, a null module, a missing description or an unparsable code
            // gives false.
            if (module == null)
            {
                return false;
            }
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
            {
                return false;
            }
            int encodedType;
            if (!Int32.TryParse(moduleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }
            // The DI group here has no matching entries in IsOutput, even though several of these
            // modules have InOut channels. Such a module reports as input only.
            switch (encodedType)
            {
                // DI
                case 106370: // i/o DIO 1U DIO 2 In/2 InOut
                case 171906: // i/o RTC-INT 1U 4 Int (high speed)
                case 237444: // i/o DIO 1U DIO 4 - INC/VACON  P-343
                case 302980: // i/o DIO 1U DIO 4 - UNI
                case 368577: // i/o DIO 1U DIO 8 - P-367
                case 499649: // i/o DIO 1U DIO 8 - P-391a
                case 565124: // i/o DIO-200 P - 357
                // AI
                case 67179971: // i/o AIO 2U Simul. 12 Bit P-364 (raw)
                case 67245507: // i/o AIO 2U Simul. 12 Bit P-364a (raw)
                case 67310915: // i/o AIO 2U Simul. 12 Bit P-365 (raw)
                case 67376580: // i/o AIO 2U Simul. 12 Bit P-366 (raw)
                case 67442116: // i/o AIO 2U Simul. 12 Bit P-367 (raw)
                case 67507524: // i/o AIO 2U AD5 2U Current C 14 Bit P-321 (raw)
                case 67835203: // i/o AIO 2U AD5/PT100 C 14 Bit P-337 (raw)
                case 67900739: // i/o AIO 2U AD5/PT100 C 14 Bit P-337a (raw)
                case 335746371: // i/o AIO 2U Simul. In + Out 12 Bit P-367 (raw) 67 i/o
                case 335942980: // i/o AIO 2U Simul. In + Out 12 Bit P-368 (raw) 67 i/o
                case 336270659: // i/o AIO 2U AD4 Out2 12 Bit P-361 (raw) 67i/o
                case 336336195: // i/o AIO 2U AD4 Out2 12 Bit P-361a (raw) 67i/o
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifies if the module is an output module
        /// </summary>
        /// <param name="module">The module to be checked</param>
        /// <returns>True for output modules, false otherwise</returns>
        public override bool IsOutput(IDeviceModule module)
        {
            // A null module, a missing description or an unparsable code gives false.
            if (module == null)
            {
                return false;
            }
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
            {
                return false;
            }
            int encodedType;
            if (!Int32.TryParse(moduleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }
            // A module can be both input and output only if its code appears both here and in
            // IsInput. In the shown lists, no code appears in both.
            switch (encodedType)
            {
                // DO
                case 16887696: // i/o RTC-DO U1 2 DigOut P-351 
                case 16953232: // i/o RTC-DO U1 2 DigOut P-352 
                case 17018768: // i/o RTC-DO U1 2DigOut P-353 
                case 17084320: // i/o RTC-DO U1 4 DigOut P-354 
                case 17149856: // i/o RTC-DO U1 4 DigOut P-355 
                case 17215432: // i/o RTC-DO U1 8 DigOut P-358 
                case 17280968: // i/o RTC-DO U1 8P hrDigOut P-360 
                case 17346464: // i/o RTC-DO U1 4P DigOut P-356 
                case 17411984: // i/o RTC-DO U1 2P hrDigOut P-359a 
                // AO
                case 83961304: // i/o AIO 4U Simul Out 4% +/-10V 0-20mA P-664 (raw) 
                case 84026840: // i/o AIO 4U Simul. 12 Bit P-664a (raw) 
                case 84092384: // i/o AIO 4U Simul 12Bit P665 (raw)
                case 84157920: // i/o AIO-821 Simul Out 12 Bit  P-666 (raw)
                case 352396760: // i/o AIO CAN 4AO 4AI sent data (raw data)
                case 352462296: // i/o AIO CAN 8AO 4AI sent data (raw data)
                case 352527840: // i/o AIO CAN 4AO 8AI sent data (raw data)
                case 352593376: // i/o AIO CAN 4AO 4AI sent data (raw data)
                    return true;
                default:
                    // unknown id
                    return false;
            }
        }

        /// <summary>
        /// Gets the number of channels in the module with the given id
        /// </summary>
        /// <param name="module">The module in question</param>
        /// <returns>The number of I/O channels available in the module</returns>
        public override int GetNumberOfChannels(IDeviceModule module)
        {
            // Zero is the answer for "unknown". A null module or a missing description also gives
            // zero, so callers cannot tell these cases apart from an unlisted code.
            if (module == null)
            {
                return 0;
            }
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
            {
                return 0;
            }
            // Unlike the other checks, this switch compares the raw text and does not parse it
            // first. A code written with leading zeros, a sign or surrounding spaces would pass
            // TryParse elsewhere but fall to the default of zero here. New codes must be added as
            // their exact decimal text.
            switch (moduleDescription.Identity.EncodedType)
            {
                // 2 channel modules
                case "106370": // i/o DIO 1U DIO 2 In/2 InOut
                case "171906": // i/o RTC-INT 1U 4 Int
                case "16887696": // i / o RTC - DO U1 2 DigOut
                case "17018768": // i / o RTC - DO U1 2 DigOut 1
                case "16953232": // i / o RTC - DO U1 2 DigOut 1
                case "17411984": // i / o RTC - DO U1 2 DigOut 1 / hr
                case "67179971": // i/o AIO 2U Simul. 12 Bit P-364 (raw)
                case "67245507": // i/o AIO 2U Simul. 12 Bit P-364a (raw)
                case "83961304": // i/o AIO 4U Simul Out 4% +/-10V 0-20mA P-664 (raw) 67 i/o
                case "84026840": // i/o AIO 4U Simul. 12 Bit P-664a (raw) 67 i/o
                case "147011594": // i/o ENC    1U Encoder
                case "147077259": // i/o ENC    1U Encoder Inc
                // The DIGI B codes match the base and extended-key values used by
                // IsSpecifiedModule, and they are split across the 2-channel and 1-channel groups.
                // Keep the two methods in step when either changes.
                case "151079040": // i/o DIGI B 2U 2 DigIn
                case "67900739": // i/o AIO 2U AD5/PT100 Voltage C 14 Bit P-337a (raw)
                case "251742145": // i/o DIGI B 2U 4 DigIn 
                case "255940577": // i/o DIGI B 2U 4 DigIn(3.3V)
                case "524376033": // i/o DIGI B 2U 4 DigIn(3.3V)
                case "67310915": // i/o AIO 2U Simul. 12 Bit P-365 (raw)
                case "67835203": // i/o AIO 2U AD5/PT100 C 14 Bit P-337 (raw)
                case "520177601": // i/o AIO Status i/o 2 Digital inputs P-380
                case "335746371": // i/o AIO 2U Simul. In + Out 12 Bit P-367 (raw) 67 i/o
                case "336336195": // i/o AIO 2U AD4 Out2 12 Bit P-361a (raw) 67i/o
                case "336270659": // i/o AIO 2U AD4 Out2 12 Bit P-361 (raw) 67i/o
                case "352396760": // i/o AIO CAN 4AO 4AI received data (raw data), request: 4AO 4AI
                case "352462296": // i/o AIO CAN 8AO 4AI received data (raw data), request: 8AO 4AI
                case "415447050": // i/o CTinc 2 CTR time-stamp
                case "415512715": // i/o CTinc 2 CTR mm:ss:µms
                case "419514496": // i/o Digital IO 2 DI 2 DO 2 Piezo.+er. man.
                    return 2;
                // 4 channel modules
                case "237444": // i/o DIO 1U DIO 4 - INC/VACON  P-343
                case "565124": // i/o DIO-200 P - 357
                case "302980": // i/o DIO 1U DIO 4 - UNI
                case "17084320": // i/o RTC-DO U1 4 DigOut
                case "17346464": // i/o RTC-DO U1 4P DigOut
                case "17149856": // i/o RTC-DO U1 4 DigOut
                case "67442116": // i/o AIO 2U Simul. 12 Bit P-367 (raw)
                case "67376580": // i/o AIO 2U Simul. 12 Bit P-366 (raw)
                case "84092384": // i/o AIO 4U Simul 12Bit P665 (raw)
                case "84157920": // i/o AIO-821 Simul Out 12 Bit  P-666 (raw)
                case "67507524": // i/o AIO 2U AD5 2U Current C 14 Bit P-321 (raw)
                case "335942980": // i/o AIO 2U Simul. In + Out 12 Bit P-368 (raw) 67 i/o
                case "352527840": // i/o AIO CAN 4AO 4AI received data (raw data), request: 4AO 8AI
                case "352593376": // i/o AIO CAN 4AO 4AI received data (raw data), request: 4AO 4AI
                    return 4;
                // 8 channel modules
                case "368577": // i/o DIO 1U DIO 8 - P-367
                case "499649": // i/o DIO 1U DIO 8 - P-391a
                case "17215432": // i/o RTC-DO U1 8 DigOut
                case "17280968": // i/o RTC-DO U1 8P hrDigOut
                    return 8;
                // 1 channel modules
                case "146880512": // i/o DIGI B 1U 2 In/2 DigOut
                case "146946049": // i/o DIGI B 1U 2 In/2 DigOut Inc
                case "163674112": // i/o DIGI B 4U 4 DigIn
                case "167844879": // i/o AIO  Status i/o CTinc  2 Timestamp in / Digital outputs
                case "234948352": // i/o AIO 6U AI/DIO AIO  Status i/o   Sensor in 6U
                case "172039199": // i/o AIO 6U AI/DIO AIO  Status i/o   Sensor in 6U - added : encoded_type[21:16]=BlockFormat
                case "239146752": // i/o AIO 6U AI/DIO AIO  Status i/o   Sensor in 6U - added : encoded_type[21:16]=BlockFormat
                case "415315968": // i/o AIO Status i/o CTinc  2 Counter frequency
                case "415381505": // i/o AIO Status i/o CTinc  2 Counter Timestamp
                case "432109568": // i/o DIGI B 4U 4 DigIn+2 DigOut
                case "503383808": // i/o AIO 6U AI/DIO AIO  Status i/o   Sensor in 6U : add. SyncMaster_Bit = 1 (bit 24)
                case "507582208": // i/o AIO 6U AI/DIO AIO  Status i/o   Sensor in 6U : add. SyncMaster_Bit = 1 (bit 24)
                    return 1;
                // unknown id
                default:
                    // An unknown code returns zero, the same as a null module, so code that loops
                    // over channels simply does nothing for it.
                    return 0;
            }
        }
    }
}
