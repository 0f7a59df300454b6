/*
 * Gives typed access to the view assembly's embedded resource table. Each property fetches one
 * entry under a key spelled exactly as its own name, texts through GetString and images through
 * GetObject cast to Bitmap. All getters share one ResourceManager, built on first use, and pass
 * the Culture property; while Culture is null, the manager uses the calling thread's current UI
 * culture. Only the manager is kept here, so every get is a fresh lookup and a change of Culture
 * shows on the next get.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Lanrovel.Oscilloscope2.Implementations.View
{
    /// <summary>
    /// The texts and images of the oscilloscope's views.
    /// </summary>
    internal static class ViewResources
    {
        /// <summary>
        /// Null until ResourceManager is first read; that read creates the manager and stores it
        /// here for every later lookup.
        /// </summary>
        private static ResourceManager resourceManager;

        /// <summary>
        /// Internal, so other code in this assembly can fetch entries by a key of its own through
        /// the same manager and culture.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            // The base name must match the name the resources are embedded under in this assembly.
            // If it doesn't, nothing fails here, and the first GetString or GetObject throws
            // MissingManifestResourceException.
            get { return resourceManager ?? (resourceManager = new ResourceManager("Lanrovel.Oscilloscope2.Implementations.View.ViewResources", typeof(ViewResources).Assembly)); }
        }

        /// <summary>
        /// One value for all threads: once set, it decides the texts every thread reads from then
        /// on.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        internal static string ActualSettings
        {
            // Returns null when no culture in the fallback chain has the key, and throws
            // InvalidOperationException when the entry under the key isn't a string.
            get { return ResourceManager.GetString("ActualSettings", Culture); }
        }
        internal static string AddressPath
        {
            // Each call walks the fallback chain: with Culture set to de-DE it tries de-DE, then
            // de, then the neutral entry, and returns the first one found.
            get { return ResourceManager.GetString("AddressPath", Culture); }
        }
        internal static string AllFiles
        {
            get { return ResourceManager.GetString("AllFiles", Culture); }
        }
        /// <summary>
        /// Looked up under the key C1, the same text as the property name, like every other getter.
        /// </summary>
        internal static string C1
        {
            get { return ResourceManager.GetString("C1", Culture); }
        }
        internal static string C2
        {
            get { return ResourceManager.GetString("C2", Culture); }
        }
        /// <summary>
        /// For a non-neutral Culture the manager looks in the satellite assembly for that culture;
        /// without one, the neutral entry of this assembly is returned.
        /// </summary>
        internal static string Changing
        {
            get { return ResourceManager.GetString("Changing", Culture); }
        }
        internal static string Channel
        {
            get { return ResourceManager.GetString("Channel", Culture); }
        }
        internal static string ChannelAbbreviation
        {
            get { return ResourceManager.GetString("ChannelAbbreviation", Culture); }
        }
        internal static string ChannelConfigurationHeadline
        {
            get { return ResourceManager.GetString("ChannelConfigurationHeadline", Culture); }
        }
        internal static Bitmap Close
        {
            // GetObject returns the entry as object; the cast yields null for a missing key and
            // throws InvalidCastException when the entry isn't a Bitmap.
            get { return (Bitmap)ResourceManager.GetObject("Close", Culture); }
        }
        internal static string CommentsHeadline
        {
            get { return ResourceManager.GetString("CommentsHeadline", Culture); }
        }
        internal static string Context
        {
            get { return ResourceManager.GetString("Context", Culture); }
        }
        /// <summary>
        /// With Culture set to the invariant culture, the neutral entries are read directly.
        /// </summary>
        internal static string CurrentTimeBase
        {
            get { return ResourceManager.GetString("CurrentTimeBase", Culture); }
        }
        internal static string Cursor
        {
            get { return ResourceManager.GetString("Cursor", Culture); }
        }
        internal static string CursorDiff
        {
            get { return ResourceManager.GetString("CursorDiff", Culture); }
        }
        internal static string CursorPositionsHeadline
        {
            get { return ResourceManager.GetString("CursorPositionsHeadline", Culture); }
        }
        /// <summary>
        /// The thread's UI culture matters only while Culture is null; once Culture is set, it no
        /// longer affects these texts.
        /// </summary>
        internal static string CursorXPosition
        {
            get { return ResourceManager.GetString("CursorXPosition", Culture); }
        }
        internal static string CurveData
        {
            get { return ResourceManager.GetString("CurveData", Culture); }
        }
        internal static string Delay
        {
            get { return ResourceManager.GetString("Delay", Culture); }
        }
        internal static string DeltaY
        {
            get { return ResourceManager.GetString("DeltaY", Culture); }
        }
        internal static string DeltaYToolTipText
        {
            get { return ResourceManager.GetString("DeltaYToolTipText", Culture); }
        }
        /// <summary>
        /// A text that a caller reads once and keeps stays in the culture it was read in.
        /// </summary>
        internal static string DeviceIdentification
        {
            get { return ResourceManager.GetString("DeviceIdentification", Culture); }
        }
        internal static string DivColumn
        {
            get { return ResourceManager.GetString("DivColumn", Culture); }
        }
        internal static string Edge
        {
            get { return ResourceManager.GetString("Edge", Culture); }
        }
        internal static string EditCalculation
        {
            get { return ResourceManager.GetString("EditCalculation", Culture); }
        }
        /// <summary>
        /// The Error texts are fetched like any other; their wording lives in the resource entries,
        /// and this class adds no formatting or context.
        /// </summary>
        internal static string ErrorAutoScalingFailed
        {
            get { return ResourceManager.GetString("ErrorAutoScalingFailed", Culture); }
        }
        internal static string ErrorCopyOperation
        {
            get { return ResourceManager.GetString("ErrorCopyOperation", Culture); }
        }
        internal static string ErrorOscillogramSettingsLoad
        {
            get { return ResourceManager.GetString("ErrorOscillogramSettingsLoad", Culture); }
        }
        internal static string ErrorOscillogramSettingsWithWrongTarget
        {
            get { return ResourceManager.GetString("ErrorOscillogramSettingsWithWrongTarget", Culture); }
        }
        internal static string ErrorWhileLoadingSignalSourceDefinitions
        {
            get { return ResourceManager.GetString("ErrorWhileLoadingSignalSourceDefinitions", Culture); }
        }
        internal static string Falling
        {
            get { return ResourceManager.GetString("Falling", Culture); }
        }
        internal static string ForcedTrigger
        {
            get { return ResourceManager.GetString("ForcedTrigger", Culture); }
        }
        internal static string FunctionBlock
        {
            get { return ResourceManager.GetString("FunctionBlock", Culture); }
        }
        internal static string ImportSettings
        {
            get { return ResourceManager.GetString("ImportSettings", Culture); }
        }
        internal static string InputError
        {
            get { return ResourceManager.GetString("InputError", Culture); }
        }
        internal static string InvColumn
        {
            get { return ResourceManager.GetString("InvColumn", Culture); }
        }
        /// <summary>
        /// The lookup depends only on the string key: renaming the property alone keeps it working,
        /// while changing the string needs an entry under the new name.
        /// </summary>
        internal static string InvalidOscilogram
        {
            get { return ResourceManager.GetString("InvalidOscilogram", Culture); }
        }
        internal static string InvalidOsciloscopeHeader
        {
            get { return ResourceManager.GetString("InvalidOsciloscopeHeader", Culture); }
        }
        internal static string Inverted
        {
            get { return ResourceManager.GetString("Inverted", Culture); }
        }
        /// <summary>
        /// None of these getters writes to the resource table, so a changed text needs a changed
        /// resource entry.
        /// </summary>
        internal static string MergedChannelSelection
        {
            get { return ResourceManager.GetString("MergedChannelSelection", Culture); }
        }
        internal static string Name
        {
            get { return ResourceManager.GetString("Name", Culture); }
        }
        /// <summary>
        /// No and Yes are ordinary keys; their texts follow Culture like the rest.
        /// </summary>
        internal static string No
        {
            get { return ResourceManager.GetString("No", Culture); }
        }
        internal static string OffsetColumn
        {
            get { return ResourceManager.GetString("OffsetColumn", Culture); }
        }
        internal static string Origin
        {
            get { return ResourceManager.GetString("Origin", Culture); }
        }
        /// <summary>
        /// Oscillogram, OscillogramFile, OscillogramFilename and OscillogramHeadline are four
        /// separate keys; none is built from another.
        /// </summary>
        internal static string Oscillogram
        {
            get { return ResourceManager.GetString("Oscillogram", Culture); }
        }
        internal static string OscillogramFile
        {
            get { return ResourceManager.GetString("OscillogramFile", Culture); }
        }
        internal static string OscillogramFilename
        {
            get { return ResourceManager.GetString("OscillogramFilename", Culture); }
        }
        internal static string OscillogramHeadline
        {
            get { return ResourceManager.GetString("OscillogramHeadline", Culture); }
        }
        internal static string Oscilloscope
        {
            get { return ResourceManager.GetString("Oscilloscope", Culture); }
        }
        internal static string PositionColumn
        {
            get { return ResourceManager.GetString("PositionColumn", Culture); }
        }
        internal static string PrintingError
        {
            get { return ResourceManager.GetString("PrintingError", Culture); }
        }
        internal static string RequestDeleteProjectFile
        {
            get { return ResourceManager.GetString("RequestDeleteProjectFile", Culture); }
        }
        internal static string Rising
        {
            get { return ResourceManager.GetString("Rising", Culture); }
        }
        internal static string RootMeanSquare
        {
            get { return ResourceManager.GetString("RootMeanSquare", Culture); }
        }
        internal static string RootMeanSquareToolTipText
        {
            get { return ResourceManager.GetString("RootMeanSquareToolTipText", Culture); }
        }
        /// <summary>
        /// A text lookup, unrelated to the numeric SampleRate of the recording settings.
        /// </summary>
        internal static string SampleRate
        {
            get { return ResourceManager.GetString("SampleRate", Culture); }
        }
        internal static string SampleRateSelection
        {
            get { return ResourceManager.GetString("SampleRateSelection", Culture); }
        }
        internal static string ScanSettingHeadline
        {
            get { return ResourceManager.GetString("ScanSettingHeadline", Culture); }
        }
        internal static string ScanSettings
        {
            get { return ResourceManager.GetString("ScanSettings", Culture); }
        }
        /// <summary>
        /// The size suffix is part of the key; the cast neither checks nor changes the image's
        /// dimensions.
        /// </summary>
        internal static Bitmap SearchCancel_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("SearchCancel_16x16", Culture); }
        }
        internal static Bitmap Search_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("Search_16x16", Culture); }
        }
        internal static string SetPointValue
        {
            get { return ResourceManager.GetString("SetPointValue", Culture); }
        }
        internal static string SettingsChanged
        {
            get { return ResourceManager.GetString("SettingsChanged", Culture); }
        }
        internal static string SignalSource
        {
            get { return ResourceManager.GetString("SignalSource", Culture); }
        }
        internal static string SignalSourceSelection
        {
            get { return ResourceManager.GetString("SignalSourceSelection", Culture); }
        }
        internal static string TimeBase
        {
            get { return ResourceManager.GetString("TimeBase", Culture); }
        }
        internal static string TriggerDelay
        {
            get { return ResourceManager.GetString("TriggerDelay", Culture); }
        }
        internal static string TriggerEdge
        {
            get { return ResourceManager.GetString("TriggerEdge", Culture); }
        }
        internal static string TriggerSelection
        {
            get { return ResourceManager.GetString("TriggerSelection", Culture); }
        }
        internal static string TriggerSettingHeadline
        {
            get { return ResourceManager.GetString("TriggerSettingHeadline", Culture); }
        }
        internal static string TriggerSettings
        {
            get { return ResourceManager.GetString("TriggerSettings", Culture); }
        }
        internal static string TriggerSource
        {
            get { return ResourceManager.GetString("TriggerSource", Culture); }
        }
        internal static string TriggerValue
        {
            get { return ResourceManager.GetString("TriggerValue", Culture); }
        }
        internal static string TriggerValueInternal
        {
            get { return ResourceManager.GetString("TriggerValueInternal", Culture); }
        }
        internal static string Type
        {
            get { return ResourceManager.GetString("Type", Culture); }
        }
        /// <summary>
        /// UserScalingEditDialog reads this once, when it builds the label beside the unit box, so
        /// a later change of Culture doesn't reach a label already made.
        /// </summary>
        internal static string Unit
        {
            get { return ResourceManager.GetString("Unit", Culture); }
        }
        internal static string Unknown
        {
            get { return ResourceManager.GetString("Unknown", Culture); }
        }
        internal static string UploadedFromDevice
        {
            get { return ResourceManager.GetString("UploadedFromDevice", Culture); }
        }
        internal static string Value
        {
            get { return ResourceManager.GetString("Value", Culture); }
        }
        /// <summary>
        /// Returned as stored; no formatting is applied here.
        /// </summary>
        internal static string ValueLabelTemplate
        {
            get { return ResourceManager.GetString("ValueLabelTemplate", Culture); }
        }
        internal static string Version
        {
            get { return ResourceManager.GetString("Version", Culture); }
        }
        internal static string XPosition1
        {
            get { return ResourceManager.GetString("XPosition1", Culture); }
        }
        internal static string XPosition2
        {
            get { return ResourceManager.GetString("XPosition2", Culture); }
        }
        internal static string XPositionDiff
        {
            get { return ResourceManager.GetString("XPositionDiff", Culture); }
        }
        internal static string XPositionText
        {
            get { return ResourceManager.GetString("XPositionText", Culture); }
        }
        internal static string YDiv
        {
            get { return ResourceManager.GetString("YDiv", Culture); }
        }
        internal static string YOffset
        {
            get { return ResourceManager.GetString("YOffset", Culture); }
        }
        internal static string YPosition
        {
            get { return ResourceManager.GetString("YPosition", Culture); }
        }
        /// <summary>
        /// YPosition1 and YPosition2 label the lower and upper limit boxes of
        /// UserScalingEditDialog.
        /// </summary>
        internal static string YPosition1
        {
            get { return ResourceManager.GetString("YPosition1", Culture); }
        }
        internal static string YPosition2
        {
            get { return ResourceManager.GetString("YPosition2", Culture); }
        }
        internal static string YPositionDiff
        {
            get { return ResourceManager.GetString("YPositionDiff", Culture); }
        }
        internal static string YPositionRms
        {
            get { return ResourceManager.GetString("YPositionRms", Culture); }
        }
        internal static string Yes
        {
            get { return ResourceManager.GetString("Yes", Culture); }
        }
        /// <summary>
        /// Lowercase keys are matched as written: ResourceManager compares names case-sensitively
        /// unless IgnoreCase is set, and this class never sets it.
        /// </summary>
        internal static Bitmap auto_scaling_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("auto_scaling_16x16", Culture); }
        }
        /// <summary>
        /// The 16x16 and 32x32 images are separate entries, so each size must exist under its own
        /// key; neither is scaled from the other here.
        /// </summary>
        internal static Bitmap auto_scaling_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("auto_scaling_32x32", Culture); }
        }
        internal static Bitmap changingEdgeImage
        {
            get { return (Bitmap)ResourceManager.GetObject("changingEdgeImage", Culture); }
        }
        internal static Bitmap copy_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("copy_16x16", Culture); }
        }
        internal static Bitmap copy_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("copy_32x32", Culture); }
        }
        /// <summary>
        /// Culture is passed to image lookups too, so a culture-specific image entry, where one
        /// exists, replaces the neutral one.
        /// </summary>
        internal static Bitmap deviceImage
        {
            get { return (Bitmap)ResourceManager.GetObject("deviceImage", Culture); }
        }
        internal static Bitmap device_offline_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("device_offline_16x16", Culture); }
        }
        internal static Bitmap fallingEdgeImage
        {
            get { return (Bitmap)ResourceManager.GetObject("fallingEdgeImage", Culture); }
        }
        /// <summary>
        /// The key is spelled exactly like the property, with no underscore before the size, so a
        /// lookup under a spelling with an underscore would find nothing.
        /// </summary>
        internal static Bitmap folderDisabledClosed16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("folderDisabledClosed16x16", Culture); }
        }
        internal static Bitmap functionSymbolImage
        {
            get { return (Bitmap)ResourceManager.GetObject("functionSymbolImage", Culture); }
        }
        internal static Bitmap import_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("import_16x16", Culture); }
        }
        internal static Bitmap move_cursor_visible_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("move_cursor_visible_32x32", Culture); }
        }
        internal static Bitmap open_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("open_16x16", Culture); }
        }
        internal static Bitmap open_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("open_32x32", Culture); }
        }
        internal static Bitmap parameterSymbolImage
        {
            get { return (Bitmap)ResourceManager.GetObject("parameterSymbolImage", Culture); }
        }
        internal static Bitmap print_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("print_16x16", Culture); }
        }
        internal static Bitmap print_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("print_32x32", Culture); }
        }
        internal static Bitmap raisingEdgeImage
        {
            get { return (Bitmap)ResourceManager.GetObject("raisingEdgeImage", Culture); }
        }
        internal static Bitmap rulerCenteredImage
        {
            get { return (Bitmap)ResourceManager.GetObject("rulerCenteredImage", Culture); }
        }
        internal static Bitmap rulerImage
        {
            get { return (Bitmap)ResourceManager.GetObject("rulerImage", Culture); }
        }
        /// <summary>
        /// rulerImage, rulerCenteredImage and ruler_32x32 are three distinct keys fetched
        /// independently.
        /// </summary>
        internal static Bitmap ruler_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("ruler_32x32", Culture); }
        }
        internal static Bitmap save_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("save_16x16", Culture); }
        }
        internal static Bitmap save_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("save_32x32", Culture); }
        }
        internal static Bitmap settings_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("settings_16x16", Culture); }
        }
        internal static Bitmap settings_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("settings_32x32", Culture); }
        }
        internal static Bitmap start_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("start_16x16", Culture); }
        }
        internal static Bitmap start_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("start_32x32", Culture); }
        }
        /// <summary>
        /// start_16x16 and start_marked_16x16 are distinct keys; the marked image isn't derived
        /// from the plain one here.
        /// </summary>
        internal static Bitmap start_marked_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("start_marked_16x16", Culture); }
        }
        internal static Bitmap start_marked_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("start_marked_32x32", Culture); }
        }
        internal static Bitmap stop_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("stop_16x16", Culture); }
        }
        internal static Bitmap stop_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("stop_32x32", Culture); }
        }
        internal static Bitmap upload_oscillogram_from_device_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("upload_oscillogram_from_device_16x16", Culture); }
        }
        internal static Bitmap upload_oscillogram_from_device_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("upload_oscillogram_from_device_32x32", Culture); }
        }
        /// <summary>
        /// Like every getter, this one keeps no reference to what it returns.
        /// </summary>
        internal static Bitmap variableSymbolImage
        {
            get { return (Bitmap)ResourceManager.GetObject("variableSymbolImage", Culture); }
        }
        internal static Bitmap zoom_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_16x16", Culture); }
        }
        internal static Bitmap zoom_32x32
        {
            // Each image read is its own GetObject call through the shared manager, using the
            // Culture current at that moment.
            get { return (Bitmap)ResourceManager.GetObject("zoom_32x32", Culture); }
        }
    }
}
