/*
 * Gives the IoT gateway add-in typed access to its localized texts and two images through one
 * lazily created ResourceManager. Each property looks up the key equal to its own name every time
 * it is read, and the class keeps no values of its own. Results therefore follow the thread's
 * current UI culture at the moment of each read.
 */
namespace Lanrovel.AddIn.IoTGateway {
    /// <summary>
    ///   The add-in's texts (written for the build: the part's resources are missing).
    /// </summary>
    internal class Resources {

        /// <summary>
        /// Stays null until the first ResourceManager read, then holds the one manager used for
        /// every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Checked with ReferenceEquals so only the reference is compared; the manager is
                // built on the first read and kept for the lifetime of this static class.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.AddIn.IoTGateway.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Add {
            get {
                // No culture is passed, so the text comes from the thread's current UI culture at
                // the moment of the read, falling back to the neutral resources when that culture
                // has no entry.
                return ResourceManager.GetString("Add");
            }
        }

        internal static string AddParameterToTopic {
            get {
                return ResourceManager.GetString("AddParameterToTopic");
            }
        }

        internal static string AddParametersToTopic {
            get {
                return ResourceManager.GetString("AddParametersToTopic");
            }
        }

        internal static string CorrectInveralTime {
            get {
                // The key is the property name exactly, spelling included, so the entry in the
                // resource file must carry the same name or this returns null.
                return ResourceManager.GetString("CorrectInveralTime");
            }
        }

        internal static string Device {
            get {
                return ResourceManager.GetString("Device");
            }
        }

        internal static string DifferentDeviceWarningHeadline {
            get {
                return ResourceManager.GetString("DifferentDeviceWarningHeadline");
            }
        }

        internal static string DifferentDeviceWarningText {
            get {
                return ResourceManager.GetString("DifferentDeviceWarningText");
            }
        }

        internal static string Error {
            get {
                return ResourceManager.GetString("Error");
            }
        }

        internal static string Info {
            get {
                return ResourceManager.GetString("Info");
            }
        }

        internal static string IoTGateway {
            get {
                return ResourceManager.GetString("IoTGateway");
            }
        }

        internal static string NoClientId {
            get {
                return ResourceManager.GetString("NoClientId");
            }
        }

        internal static string NoConnection {
            get {
                return ResourceManager.GetString("NoConnection");
            }
        }

        internal static string NoEvent {
            get {
                return ResourceManager.GetString("NoEvent");
            }
        }

        internal static string ParameterNotUsed {
            get {
                return ResourceManager.GetString("ParameterNotUsed");
            }
        }

        internal static string RemovedParameterHeadline {
            get {
                return ResourceManager.GetString("RemovedParameterHeadline");
            }
        }

        internal static string RemovedParameterText {
            get {
                return ResourceManager.GetString("RemovedParameterText");
            }
        }

        internal static string Rename {
            get {
                return ResourceManager.GetString("Rename");
            }
        }

        internal static string SaveChangesHeadline {
            get {
                return ResourceManager.GetString("SaveChangesHeadline");
            }
        }

        internal static string SaveChangesText {
            get {
                return ResourceManager.GetString("SaveChangesText");
            }
        }

        internal static string SetParameterAsClientId {
            get {
                return ResourceManager.GetString("SetParameterAsClientId");
            }
        }

        internal static string ToolTipButtonLoadIpDisable {
            get {
                return ResourceManager.GetString("ToolTipButtonLoadIpDisable");
            }
        }

        internal static string TopicExists {
            get {
                return ResourceManager.GetString("TopicExists");
            }
        }

        internal static string TopicExistsCaption {
            get {
                return ResourceManager.GetString("TopicExistsCaption");
            }
        }

        internal static string TopicList {
            get {
                return ResourceManager.GetString("TopicList");
            }
        }

        /// <summary>
        /// Like every string here, the value is looked up again on each read; the class stores no
        /// text itself.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown");
            }
        }
        internal static global::System.Drawing.Bitmap ic_apply_factory_setting_32x32 {
            get {
                // GetObject returns object; the cast throws InvalidCastException if the entry is
                // not a Bitmap and passes a null through when the key is missing.
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ic_apply_factory_setting_32x32");
            }
        }

        internal static global::System.Drawing.Bitmap right_32x32 {
            // Uses the same key-by-name lookup as the icon above, without a culture argument, so
            // the current UI culture chooses the resource set.
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("right_32x32");
            }
        }
    }
}
