using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Optimizing
{

    /// <summary>
    /// Dialog to display the Optimizing submenues
    /// </summary>
    public class OptimizingCtrl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        #region Member Attribute

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts at 275 and only grows, to the right edge of the widest label plus one indent. It
        /// is never reset, so a later Initialize keeps the width found earlier.
        /// </summary>
        int minimumWidth = 275;

        #endregion // Member Attribute

        #region Constructor and Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="OptimizingCtrl"/> class.
        /// </summary>
        public OptimizingCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device of this dialog</param>
        /// <param name="description">description of this dialog</param>
        /// <param name="container">management of dialog through this container</param>
        public override void Initialize(Lanrovel.Model.Device.IDevice device,
            Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description,
            Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            // Forward to base component
            base.Initialize(device, description, container);

            // The first label sits at y 15 with an x indent of 25. Each call returns the next free
            // y.
            int locationY = 15;
            foreach (Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription childDlg in base.Description.SubElements)
            {
                locationY = this.SetLinkLabel(childDlg, 25, locationY);
            }
            // The height is the y after the last label, so it includes one trailing 25-pixel step.
            // With no sub-elements it stays 15.
            this.MinimumSize = new System.Drawing.Size(this.minimumWidth, locationY);
        }

        /// <summary>
        /// Adds one fixed-size 250x13 link for the description, then recurses depth-first into its
        /// sub-elements, one 25-pixel indent deeper. Returns the y below the last label added.
        /// Example: a top item at (25,15) with one child puts the child at (50,40) and returns 65.
        /// </summary>
        private int SetLinkLabel(Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, int locationX, int locationY)
        {
            LinkLabel linkLabel = new LinkLabel();
            linkLabel.Tag = description.Id;
            linkLabel.Text = description.DisplayName;
            linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            linkLabel.AutoSize = false;
            linkLabel.Size = new System.Drawing.Size(250, 13);
            linkLabel.Location = new System.Drawing.Point(locationX, locationY);
            Controls.Add(linkLabel);

            // The width check uses the next level's indent, not this label's x. A top-level label
            // gives 25+25+250 = 300, above the starting 275.
            locationX = locationX + 25;
            if (this.minimumWidth < locationX+linkLabel.Size.Width)
            {
                this.minimumWidth = locationX + linkLabel.Size.Width;
            }
            locationY = locationY + 25;
            foreach (Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription childDialog in description.SubElements)
            {
                locationY = this.SetLinkLabel(childDialog, locationX, locationY);
            }
            return locationY;
        }

        #endregion // Constructor and Initialization

        #region GUI Event Handling


        /// <summary>
        /// Link Label clicked Event.
        /// </summary>
        /// <param name="sender">link control that was clicked</param>
        /// <param name="e">event arguments</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control linkControl = sender as Control;
            if (linkControl == null) // If linkControl and dialog do not match
            {
                return;
            }
            string target = linkControl.Tag as string;
            // Only a null Tag is rejected, so an empty Id is still passed to NavigateTo.
            if (target == null) // if no target exists
            {
                return;
            }

            // Call NavigateToDialog and jump to the selected dialog
            base.ParameterDialogContainer.NavigateTo(target);
        }

        #endregion // GUI Event Handling

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizingCtrl));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OptimizingCtrl";
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code
    }
}
