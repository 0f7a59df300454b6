#region used Namespaces
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Windows.Forms;
#endregion
namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// This class implements a <see cref="ISimpleRequestView"/> interface for usage in the UIFrameworks
    /// to visualize a view for dialog class <see cref="SimpleRequestDialog"/>.
    /// </summary>
    /// <seealso cref="SimpleRequestDialog" />
    ///
    public class SimpleRequestView : UserControl, ISimpleRequestView
    {
        /// <summary>
        /// The tool base reference
        /// </summary>
        private readonly IToolBase _toolBase;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The label with message text
        /// </summary>
        private Label MessageTextLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleRequestView" /> class.
        /// </summary>
        /// <param name="toolBase">The tool base.</param>
        public SimpleRequestView(IToolBase toolBase)
        {
            this._toolBase = toolBase;
            this.InitializeComponent();
        }

        #region ISimpleRequestView Member

        /// <summary>
        /// Gets the tool base.
        /// </summary>
        /// <value>
        /// The tool base.
        /// </value>
        public IToolBase ToolBase
        {
            get { return this._toolBase; }
        }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>
        /// The presenter.
        /// </value>
        public Contracts.Presenter.IPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Refreshes the view and starts Presenter methods which changes the view properties.
        /// </summary>
        public void RefreshView()
        {            
        }

        /// <summary>
        /// Gets or sets the parent dialog reference.
        /// </summary>
        /// <value>
        /// The parent dialog.
        /// </value>
        public IViewContainerPopupDialog ParentDialog { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is reloadable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reloadable; otherwise, <c>false</c>.
        /// </value>
        public bool IsReloadable
        {
            // The view cannot be reloaded, and Reload does nothing.
            get { return false; }
        }

        /// <summary>
        /// Reloads this instance.
        /// </summary>
        public void Reload()
        {
        }

        /// <summary>
        /// Sets the focus on the default control of the view.
        /// </summary>
        public void SetDefaultFocus()
        {
        }

        /// <summary>
        /// Gets or sets the request text.
        /// </summary>
        /// <value>
        /// The request text.
        /// </value>
        public string RequestText
        {
            get
            {
                return this.MessageTextLabel.Text;
            }
            set
            {
                // The label text is set first, then the view is resized to fit it: measured width
                // plus 20 and measured height plus 50. For example, a text measuring 180.4 x 13.8
                // gives a view of 200 x 64.
                this.MessageTextLabel.Text = value;
                // The Graphics object is disposed when the block ends. The measurement uses this
                // view's Font, so a label with its own font would not fit the computed size
                // exactly.
                using (var graphics = this.CreateGraphics())
                {
                    var textSize = graphics.MeasureString(value, this.Font);
                    // Convert.ToInt32 rounds to the nearest integer and sends .5 to the even
                    // neighbour: 200.5 becomes 200 and 201.5 becomes 202.
                    var width = Convert.ToInt32(textSize.Width + 20);
                    var height = Convert.ToInt32(textSize.Height + 50);
                    this.Width = width;
                    this.Height = height;
                }
            }
        }

        /// <summary>
        /// Cleans all events of the view.
        /// </summary>
        public void CleanUp()
        {
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleRequestView));
            this.MessageTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MessageTextLabel
            // 
            resources.ApplyResources(this.MessageTextLabel, "MessageTextLabel");
            this.MessageTextLabel.Name = "MessageTextLabel";
            // 
            // SimpleRequestView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.MessageTextLabel);
            this.Name = "SimpleRequestView";
            this.ResumeLayout(false);

        }

        #endregion

        #region IPopup Member

        /// <summary>
        /// Closes this popup dialog.
        /// </summary>
        public void Close()
        { 
        }

        /// <summary>
        /// Gets the width of the dialog.
        /// </summary>
        /// <value>
        /// The width of the dialog.
        /// </value>
        int IPopupDialogView.Width
        {
            // This returns the control width, which the RequestText setter last computed.
            get { return this.Width; }
        }

        /// <summary>
        /// Gets the height of the dialog.
        /// </summary>
        /// <value>
        /// The height of the dialog.
        /// </value>
        int IPopupDialogView.Height
        {
            // This returns the control height, which the RequestText setter last computed.
            get { return this.Height; }
        }

        #endregion

    }
}
