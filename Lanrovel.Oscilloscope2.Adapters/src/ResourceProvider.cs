/*
 * Supplies the tool's button and tree images by returning fixed icons from shared resource
 * classes: Icons_32x32 by default, Icons_16x16 for the properties whose names end in 16X16, and
 * CommonResources for the two folder images. The class holds no state, and each getter reads its
 * static resource on every access. Because of this, the new instance that FrameEnvironmentAdapter
 * creates on each ResourceProvider read costs nothing beyond the allocation.
 */
using System.Drawing;
using Lanrovel.Common.Resources;
using Lanrovel.Gui.Common;
using Lanrovel.Oscilloscope2.Contracts.Adapter;

namespace Lanrovel.Oscilloscope2.Adapters
{
    internal class ResourceProvider : IResourceProvider
    {
        public Image FileOpenImage 
        {
            get { return Icons_32x32.ic_file_open_32x32; }
        }

        public Image DirectoryOpenImage16X16
        {
            get { return Icons_16x16.ic_directory_open_16x16; }
        }

        public Image LoadOscilloscopeImage
        {
            get { return Icons_32x32.ic_upload_oscilloscope_32x32; }
        }
        
        public Image SaveImage 
        {
            get { return Icons_32x32.ic_save_32x32; }
        }

        public Image CopyImage 
        {
            get { return Icons_32x32.ic_copy_32x32; }
        }

        public Image PrintImage 
        {
            get { return Icons_32x32.ic_print_32x32; }
        }

        public Image ShowCursorImage 
        {
            get { return Icons_32x32.ic_cursor_32x32; }
        }

        public Image CenterCursorImage
        {
            get { return Icons_32x32.ic_center_cursor_32x32; }
        }
        
        /// <summary>
        /// The auto-scale image is the manual-scale icon, so replacing that resource changes this
        /// button's image as well.
        /// </summary>
        public Image AutoScaleImage
        {
            get { return Icons_32x32.ic_manual_scale_32x32; }
        }
        
        public Image ZoomImage 
        {
            get { return Icons_32x32.ic_search_32x32; }
        }

        public Image SettingsImage
        {
            get { return Icons_32x32.ic_setting_32x32; }
        }

        public Image ImportImage16X16
        {
            get { return Icons_16x16.ic_import_16x16; }
        }

        public Image StartImage16X16
        {
            get { return Icons_16x16.ic_enable_start_16x16; }
        }

        public Image StartImage32X32
        {
            get { return Icons_32x32.ic_enable_start_32x32; }
        }

        /// <summary>
        /// The marked start images use the start-warning icons in both sizes, which keeps them
        /// distinct from the plain enable-start icons above.
        /// </summary>
        public Image StartMarkedImage16X16
        {
            get { return Icons_16x16.ic_start_warning_16x16; }
        }

        public Image StartMarkedImage32X32
        {
            get { return Icons_32x32.ic_start_warning_32x32; }
        }

        /// <summary>
        /// The stop image has only a 32x32 variant, taken from the inhibit-stop icon.
        /// </summary>
        public Image StopImage 
        {
            get { return Icons_32x32.ic_inhibit_stop_32x32; }
        }

        public Image DeviceImage16X16 
        {
            get { return Icons_16x16.ic_device_16x16; }
        }

        public Image FolderOpen16X16
        {
            get
            {
                return CommonResources.FolderOpen;
            }
        }

        /// <summary>
        /// The closed-folder image is the FolderDisabled resource, paired with FolderOpen from the
        /// same CommonResources class.
        /// </summary>
        public Image FolderClosed16X16 
        {
            get
            {
                return CommonResources.FolderDisabled;
            }
        }
    }
}
