/*
 * Builds a picture box for a picture element, resolving the image file path against the custom
 * configuration folder. The box loads the image from that path. When the element gives no size,
 * the box takes the image's own pixel size.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lanrovel.Model.CustomTabs;

namespace Lanrovel.Implementations.CustomTabs
{
    class PictureControlMaker : UIElementMaker
    {
        #region Members
        private string basePath;
        #endregion

        #region Construction

        /// <summary>
        /// Passes false, so the base skips MiscStep.
        /// </summary>
        public PictureControlMaker(CustomTabUIElement uiElement)
            : base(uiElement, false)
        {
            this.basePath = Common.UIConfigurationFolder;
        }

        #endregion

        #region UIElementMaker Implementation
        
        protected override Control CreateControl()
        {
            return new PictureBox();
        }

        protected override void SetImage(Control c)
        {
            if(UIElement.Picture == null)
            {
                return;
            }

            string path = Path.Combine(basePath, UIElement.Picture.Path);
            // A missing file leaves the box without an image instead of failing.
            if (!File.Exists(path))
            {
                return;
            }

            PictureBox picture = c as PictureBox;
            if(picture == null)
            {
                return;
            }
            picture.ImageLocation = path;
        }

        protected override void SetSize(Control c)
        {
            PictureBox pictureControl = c as PictureBox;
            if (pictureControl == null)
            {
                return;
            }

            if (UIElement.Size == null)
            {
                string path = Path.Combine(basePath, UIElement.Picture.Path);
                if (File.Exists(path))
                {
                    // The image is opened only to read its dimensions and is disposed right after,
                    // so this step does not keep the file open.
                    using (Image image = Image.FromFile(path))
                    {
                        pictureControl.Size = new Size(image.Width, image.Height);
                    }
                }
                // When there is no configured size and no existing file, the box keeps its default
                // size.
                return;
            }
            pictureControl.Size = new Size(UIElement.Size.Width, UIElement.Size.Height);
        }

        #endregion
    }
}
