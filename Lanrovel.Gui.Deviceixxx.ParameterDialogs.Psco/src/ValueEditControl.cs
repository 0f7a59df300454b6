using Lanrovel.Engineering;
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Action;
    #endregion

    /// <summary>
    /// control that can display edit boxes for every data type and
    /// combo box for allowed values.
    /// </summary>
    public class ValueEditControl : UserControl
    {
        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueEditControl"/> class.
        /// </summary>
        public ValueEditControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region methods

        /// <summary>
        /// Initializes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter to initialize.</param>
        /// <param name="parameterValue">the meta data for the edited parameter value.</param>
        /// <param name="initialValue">The initial value.</param>
        public void Initialize(IParameter parameter, IParameter parameterValue, IParameterValue initialValue)
        {
            // remove existing control
            this.RemoveEditControl();

            // create edit control for the specified parameter
            var editControl = this.GetEditControl(parameter);
            if (editControl == null)
            {
                return;
            }

            // let control initialize itself
            editControl.Initialize(parameter, parameterValue, initialValue);

            // insert control
            this.InsertEditControl(editControl);
        }

        /// <summary>
        /// Cancels an edit.
        /// </summary>
        public void CancelEdit()
        {
            if (this.embeddedEditControl != null)
            {
                this.embeddedEditControl.CancelEdit();
            }
        }

        /// <summary>
        /// Notifies about parameter changes.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // skip if paraeterresult is null
            if (parameterResult == null)
            {
                return;
            }

            if (this.embeddedEditControl != null)
            {
                this.embeddedEditControl.Notify(parameterResult);
            }
        }

        /// <summary>
        /// Notifies the specified base parameter result.
        /// </summary>
        /// <param name="baseParameterResult">
        /// The base parameter result.
        /// </param>
        /// <param name="parameterValue">The parameter value.</param>
        public void Notify(IParameterResult baseParameterResult, IParameterValue parameterValue)
        {
            // skip if paraeterresult is null
            if (baseParameterResult == null || parameterValue == null)
            {
                return;
            }

            if (this.embeddedEditControl != null)
            {
                this.embeddedEditControl.Notify(baseParameterResult, parameterValue);
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Occurs when the value was changed by the user.
        /// </summary>
        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Occurs when the user confirms an edit.
        /// </summary>
        public event EventHandler<EventArgs> ValueConfirmed;

        /// <summary>
        /// Occurs when the user cancels an edit.
        /// </summary>
        public event EventHandler<EventArgs> EditCanceled;

        #endregion

        #region private methods

        /// <summary>
        /// Gets the right edit control.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>an edit control</returns>
        private IEditControl GetEditControl(IParameter parameter)
        {
            // A null parameter yields no edit control.
            if (parameter == null)
            {
                return null;
            }

            IEditControl result;

            // A combo box is used only for an allowed value list that is editable under the
            // container's mode. Read-only lists are shown in a text box.
            if (parameter.Option is IAllowedValueList)
            {
                if (IsEditable(this.editMode, parameter))
                {
                    result = new ValueComboBoxControl();
                }
                else
                {
                    result = new ValueTextBoxControl();
                }
            }
            else
            {
                result = new ValueTextBoxControl();
            }

            // The mode is applied before the child's Initialize, so a combo box first evaluates
            // editability without a parameter. Initialize applies it again once the parameter is
            // known.
            result.EditMode = this.editMode;

            return result;
        }

        /// <summary>
        /// Inserts the edit control.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        private void InsertEditControl(IEditControl editControl)
        {
            // The border is dropped while a child fills the area. RemoveEditControl restores
            // FixedSingle.
            this.BorderStyle = BorderStyle.None;

            // remember
            this.embeddedEditControl = editControl;

            // get windows control
            var control = editControl.Control;
            // Both references point to the same object: the interface for edit calls, the Control
            // for layout and disposal.
            this.embeddedControl = control;

            // add control
            this.Controls.Add(control);

            // set docking
            control.Dock = DockStyle.Fill;

            // set all colors
            control.BackColor = this.BackColor;

            // add event handling
            this.embeddedEditControl.ValueChanged += this.editControl_ValueChanged;
            // The child's events are re-raised by this container. Each handler added here is
            // removed again in RemoveEditControl.
            this.embeddedEditControl.ValueConfirmed += this.editControl_ValueConfirmed;
            this.embeddedEditControl.EditCanceled += this.editControl_EditCanceled;
        }

        /// <summary>
        /// Removes the edit control.
        /// </summary>
        private void RemoveEditControl()
        {
            // skip it if there is no control inserted
            if (this.embeddedControl == null)
            {
                // A null embeddedControl means no child is inserted; both references are set and
                // cleared together.
                return;
            }

            // remove event handling
            this.embeddedEditControl.ValueChanged -= this.editControl_ValueChanged;
            // Handlers are removed before the child is disposed, so the disposed child keeps no
            // link back to this container.
            this.embeddedEditControl.ValueConfirmed -= this.editControl_ValueConfirmed;
            this.embeddedEditControl.EditCanceled -= this.editControl_EditCanceled;

            this.Controls.Remove(this.embeddedControl);
            // The container owns the child and disposes it on removal.
            this.embeddedControl.Dispose();

            this.embeddedControl = null;
            this.embeddedEditControl = null;

            this.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Handles the ValueChanged event of the editControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void editControl_ValueChanged(object sender, EventArgs e)
        {
            // Raise Event.
            if (this.ValueChanged != null)
            {
                // Forwarded with the container as sender, so listeners need not know which child
                // type is embedded.
                this.ValueChanged(this, e);
            }
        }

        /// <summary>
        /// Handles the ValueConfirmed event of the editControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void editControl_ValueConfirmed(object sender, EventArgs e)
        {
            // Raise Event.
            if (this.ValueConfirmed != null)
            {
                this.ValueConfirmed(this, e);
            }
        }

        /// <summary>
        /// Handles the EditCanceled event of the editControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void editControl_EditCanceled(object sender, EventArgs e)
        {
            // Raise Event.
            if (this.EditCanceled != null)
            {
                this.EditCanceled(this, e);
            }
        }

        #endregion

        #region public properties

        /// <summary>
        /// Indicates the dialog's edit mode.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(EditMode.ReadOnly)]
        public EditMode EditMode
        {
            get
            {
                return this.editMode;
            }

            set
            {
                this.editMode = value;

                // Only the mode is pushed to the existing child. The child type chosen in
                // GetEditControl changes only at the next Initialize.
                if (this.embeddedEditControl != null)
                {
                    this.embeddedEditControl.EditMode = this.editMode;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value with or without code.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(ValueStyle.Value)]
        public ValueStyle ValueStyle
        {
            get
            {
                if (this.embeddedEditControl == null)
                {
                    // With no child, the default style is reported.
                    return ValueStyle.Value;
                }

                return this.embeddedEditControl.ValueStyle;
            }

            set
            {
                // With no child, the style is not stored and is lost.
                if (this.embeddedEditControl != null)
                {
                    this.embeddedEditControl.ValueStyle = value;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [value changed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [value changed]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool IsValueChanged
        {
            get
            {
                if (this.embeddedEditControl == null)
                {
                    return false;
                }
                else
                {
                    return this.embeddedEditControl.IsValueChanged;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [value valid].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [value valid]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool IsValueValid
        {
            get
            {
                if (this.embeddedEditControl == null)
                {
                    // With no child, the value counts as invalid.
                    return false;
                }
                else
                {
                    return this.embeddedEditControl.IsValueValid;
                }
            }
        }

        /// <summary>
        /// Gets the current value.
        /// </summary>
        [Browsable(false)]
        public IParameterValue ParameterValue
        {
            get
            {
                if (this.embeddedEditControl != null)
                {
                    return this.embeddedEditControl.ParameterValue;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the initial value.
        /// </summary>
        [Browsable(false)]
        public IParameterValue InitialValue
        {
            get
            {
                if (this.embeddedEditControl != null)
                {
                    return this.embeddedEditControl.InitialValue;
                }

                return null;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the background color for the control.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                base.BackColor = value;

                // The colour is passed on to the child. A combo box replaces it with its own state
                // colour once a parameter result arrives.
                if (this.embeddedControl != null)
                {
                    this.embeddedControl.BackColor = value;
                }
            }
        }

        /// <summary>
        /// the edit mode.
        /// </summary>
        private EditMode editMode;

        /// <summary>
        /// the embedded edit control.
        /// </summary>
        private IEditControl embeddedEditControl;

        /// <summary>
        /// the embedded control.
        /// </summary>
        private Control embeddedControl;

        /// <summary>
        /// the designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// indicates if a parameter can be edited.
        /// </summary>
        /// <param name="editMode">The edit mode.</param>
        /// <param name="parameter">The parameter to edit.</param>
        /// <returns>True, if the parameter is editable.</returns>
        internal static bool IsEditable(EditMode editMode, IParameter parameter)
        {
            bool isEditable;
            // Editing is refused whenever an action manager runs at a level other than Gui,
            // whatever the mode. If no action manager is registered, the mode rules decide.
            IActionManager am = SystemManager.GetService<IActionManager>();
            
            if (am != null && am.ExecutionLevel != ActionManagerExecutionLevel.Gui)
            {
                return false;
            }
            else
            {
                if (editMode == EditMode.Forced)
                {
                    // Forced always allows editing and Disabled never does. ReadOnly defers to the
                    // parameter: any bit of ParameterAttributes.ReadWrite being set counts. A null
                    // parameter, or any other mode, gives false.
                    isEditable = true;
                }
                else if (editMode == EditMode.Disabled)
                {
                    isEditable = false;
                }
                else if (editMode == EditMode.ReadOnly)
            {
                if (parameter == null)
                {
                    isEditable = false;
                }
                else
                {
                    isEditable = (parameter.Attributes & ParameterAttributes.ReadWrite) != 0;
                }
            }
            else
            {
                    isEditable = false;
                }
            }

            return isEditable;
        }
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources used.
        /// </summary>
        /// <param name="disposing">indicates if the resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // The child's handlers are removed and the child is disposed before the
                // container's components.
                this.RemoveEditControl();
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueEditControl));
            this.SuspendLayout();
            // 
            // ValueEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "ValueEditControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
