/*
 * Shows a bitmap in a window sized to it, or a not-found label when the bitmap is null, and closes
 * when the picture is clicked.
 */
namespace LoadIdentificationAddIn.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageForm : Form
    {
        private PictureBox helpPictureBox;
        private Label lblPictureNotFound;
        private IContainer components;

        public ImageForm(Bitmap image) : base()
        {
            this.InitializeComponent();
            if (image != null)
            {
                // Form.Size includes the border and title bar, so the client area ends up slightly
                // smaller than the image.
                this.Size = image.Size;
                this.helpPictureBox.Image = (Image) image;
            }
            else
            {
                // The form keeps its designer size in this case.
                this.lblPictureNotFound.Visible = true;
            }
        }

        private void helpPictureBox_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageForm));
            this.helpPictureBox = new PictureBox();
            this.lblPictureNotFound = new Label();
            ((ISupportInitialize) this.helpPictureBox).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.helpPictureBox, "helpPictureBox");
            this.helpPictureBox.Name = "helpPictureBox";
            this.helpPictureBox.TabStop = false;
            this.helpPictureBox.Click += new EventHandler(this.helpPictureBox_Click);
            resources.ApplyResources(this.lblPictureNotFound, "lblPictureNotFound");
            this.lblPictureNotFound.Name = "lblPictureNotFound";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.lblPictureNotFound);
            base.Controls.Add(this.helpPictureBox);
            base.Name = "ImageForm";
            ((ISupportInitialize) this.helpPictureBox).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
