using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Optimizing.CiaVelMode
{

    /// <summary>
    /// Dialog to display the Optimizing CiaVelocityMode submenues.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:Avoid excessive class coupling")]
    public class CiaVelMode : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        #region Member Attribute

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts at 275 and only grows, to the widest label edge plus one indent. Nothing resets
        /// it between Initialize calls.
        /// </summary>
        private int minimumWidth = 275;
        #endregion // Member Attribute

        #region Constructor and Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="CiaVelMode"/> class.
        /// </summary>
        public CiaVelMode()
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

            // The first level starts at x 25, y 15. Each SetLinkLabel call returns the next free
            // y.
            int locationY = 15;
            foreach (Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription childDlg in base.Description.SubElements)
            {
                locationY = this.SetLinkLabel(childDlg, 25, locationY);
            }
            // The height is the y after the last label, including one trailing 25-pixel step. It
            // is 15 when there are no sub-elements.
            this.MinimumSize = new System.Drawing.Size(this.minimumWidth, locationY);
        }

        /// <summary>
        /// Creates a 250x13 link for the description, then recurses depth-first into its
        /// sub-elements, indented 25 pixels more per level, each label 25 pixels below the one
        /// before. Example: a top item at (25,15) with one child puts the child at (50,40) and
        /// returns 65.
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

            // The width is measured from the next level's indent. A top-level label gives
            // 25+25+250 = 300, which raises the minimum from 275.
            locationX = locationX + 25;
            if (this.minimumWidth < locationX + linkLabel.Size.Width)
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
            // Only null is rejected. An empty Id still goes to NavigateTo.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CiaVelMode));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CiaVelocityModeControl";
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code
    }
}
