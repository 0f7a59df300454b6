using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
	/// <summary>
	/// Textbox control for editing values of a parameter.
	/// </summary>
    public class ValueTextBoxControl : TextBox, IEditControl
	{
		#region Fields
		/// <summary>
		/// The parameter manager.
		/// </summary>
		private readonly IParameterManager parameterManager;
		/// <summary>
		/// A value indicating whether the current value of a control is changed.
		/// </summary>
		private bool isValueChanged;
		/// <summary>
		/// The edit mode.
		/// </summary>
		private EditMode editMode;
		/// <summary>
		/// The value style.
		/// </summary>
		private ValueStyle valueStyle;
		/// <summary>
		/// The foreColor for edit controls. 
		/// Will be set with the foreColor of the textBox or datagrid
		/// </summary>
        private Color defaultForeColor = Color.Empty;
        /// <summary>
        /// System default font
        /// </summary>
		private Font defaultFont;
        /// <summary>
        /// Defined font while value is changed
        /// </summary>
		private Font editFont;
		/// <summary>
		/// The last parameter result.
		/// </summary>
		private IParameterResult lastParameterResult;
		/// <summary>
		/// The currently edited parameter value.
		/// </summary>
		private IParameter editedParameter;
        /// <summary>
        /// The parameter containing the offline value
        /// </summary>
		private IParameter editedParameterValue;
		/// <summary>
		/// A value indicating whether the editor is editable.
		/// </summary>
		private bool isEditable = true;
		/// <summary>
		/// A value indicating whether the edit was confirmed
		/// </summary>
		private bool confirmEdit;
		/// <summary>
		/// A value indicating, programmatic value changes
		/// </summary>
		private bool programaticChange = true;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueTextBoxControl"/> class.
		/// </summary>
		public ValueTextBoxControl()
		{
			// InitializeComponent sets AcceptsReturn, which may raise TextChanged;
			// programaticChange starts true so that change is ignored, and only after setup do
			// user edits count.
			this.InitializeComponent();
			this.programaticChange = false;
			// The manager is only fetched when the system is initialized, so in the designer it
			// stays null and any parse or ShowValue call would fail there.
			if (Engineering.SystemManager.IsInitialized)
			{
				this.parameterManager = Engineering.SystemManager.GetService<IParameterManager>();
			}
		}
		#region Properties
		/// <summary>
		/// Gets a value indicating whether the current value of a control is changed.
		/// </summary>
		/// <value>A value indicating whether the current value of a control is changed.</value>
		[Browsable(false)]
		public bool IsValueChanged
		{
			get
			{
				return this.isValueChanged;
			}

			// Setting true raises ValueChanged on every call, even if the flag was already set;
			// internal resets write the field directly to avoid raising it.
			private set
			{ 
				isValueChanged = value;
				if (isValueChanged && ValueChanged != null)
				{
					ValueChanged(this, new EventArgs());
				}
			}
		}

		/// <summary>
		/// Core control.
		/// </summary>
		/// <value>Core control.</value>
		[Browsable(false)]
		public Control Control
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current value of a control is valid.
		/// </summary>
		/// <value>A value indicating whether the current value of a control is valid.</value>
        [Browsable(false)]
		public bool IsValueValid { get; private set; }

		/// <summary>
		/// Gets arameter value from text box content.
		/// </summary>
		/// <value>Parameter value from text box content.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IParameterValue ParameterValue
		{
			get
			{
				// Empty text yields null rather than a parse error, so callers must treat null as
				// "no value entered".
				if (string.IsNullOrEmpty(this.Text))
				{
					return null;
				}

				string text;
				// Hexadecimal input may be typed without a prefix; "1F" is parsed as "0x1F". This
				// mirrors ValidateInput so validation and the returned value agree.
				if (this.valueStyle == ValueStyle.Hexadecimal && !this.Text.StartsWith("0x", StringComparison.Ordinal))
				{
					text = string.Format(CultureInfo.InvariantCulture, "{0}{1}", "0x", this.Text);
				}
				else
				{
					text = this.Text;
				}

				// The edited parameter's own value is the parsed one: the device value of a scaled
				// parameter has the device's type, which a conversion to the value's type (double)
				// lost, and the device refused the write.
				if (this.editedParameterValue == this.editedParameter)
				{
					return this.parameterManager.Parse(this.editedParameter, text, Engineering.CultureSettings.RegionalSettings).Value;
				}

				// Parsing uses editedParameter, but the result is converted to
				// editedParameterValue's data type and built on that parameter, because the value
				// is written to that parameter.
				var value = Convert.ChangeType(this.parameterManager.Parse(this.editedParameter, text, Engineering.CultureSettings.RegionalSettings).Value.DeviceValue,
								this.editedParameterValue.ValueDataType, CultureInfo.InvariantCulture);
				return this.parameterManager.CreateParameterValue(this.editedParameterValue, null, value);
			}

			set
			{ 
				// Setting a value from code counts as a change, so the italic changed style
				// applies until confirmed or cancelled.
				IsValueChanged = true;
				this.ShowValue(value);
                this.ValidateInput();
			}
		}
        /// <summary>
        /// Gets the value of the parameter before editing.
        /// </summary>
        /// <value>The value of the parameter before editing.</value>
        [Browsable(false)]
		public IParameterValue InitialValue { get; private set; }

		/// <summary>
		/// Gets or sets the edit mode (online parameter set, offline parameter set. ..).
		/// </summary>
		/// <value>The edit mode (online parameter set, offline parameter set. ..).</value>
		[Category("Behavior")]
		[DefaultValue(EditMode.OnlineParameterSet)]
		public EditMode EditMode
		{ 
			get
			{
				return this.editMode;
			}

			set
			{
				this.editMode = value;
				this.ApplyEditMode();
                // The back colour depends on isEditable, so ApplyEditMode must run first.
                this.SetBackColor();
            }
		}

		/// <summary>
		/// Gets or sets the style to be used for displaying values (decimal, hexadecimal, scaled. ..).
		/// </summary>
		/// <value>The style to be used for displaying values (decimal, hexadecimal, scaled. ..).</value>
		[Category("Appearance")]
		[DefaultValue(ValueStyle.Formatted)]
		public ValueStyle ValueStyle
		{ 
			get
			{
				return this.valueStyle;
			}

			set
			{
				this.valueStyle = value;
			}
		}
		#endregion

		#region Events

		/// <summary>
		/// Fires when current value changed.
		/// </summary>
		public event EventHandler<EventArgs> ValueChanged; 

        /// <summary>
        /// Fires when current value confirmed.
        /// </summary>
        public event EventHandler<EventArgs> ValueConfirmed;
        /// <summary>
        /// Fires when current edit cancelled.
        /// </summary>
        public event EventHandler<EventArgs> EditCanceled;
        #endregion

        /// <summary>
        /// Sets the foreground color of the and changed text
        /// </summary>
        private void SetForeColor()
        {
            // The first colour seen is captured lazily, so a designer or grid colour set before
            // the first call becomes the default.
            if (this.defaultForeColor.IsEmpty)
            {
                this.defaultForeColor = this.ForeColor;
            }

            // Invalid wins over changed: an invalid value is always shown in the invalid colour,
            // whether changed or not.
            this.ForeColor = this.IsValueValid
                ? this.IsValueChanged ? Colors.EditChanged : this.defaultForeColor
                : Colors.EditInvalid;
        }
        /// <summary>
        /// Sets the font and changed font
        /// </summary>
        private void SetFont()
        {
            if (this.defaultFont == null)
            {
                this.defaultFont = this.Font;
            }

            if (this.editFont == null)
            {
                // The italic font is created once from the font current at first call and is
                // disposed in Dispose; later Font changes do not update it.
                this.editFont = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Italic);
            }

            this.Font = this.IsValueChanged ? this.editFont : this.defaultFont;
        }

        /// <summary>
        /// Sets the read-only state depending on active EditMode.
        /// </summary>
        private void ApplyEditMode()
		{
			this.isEditable = ValueEditControl.IsEditable(this.EditMode, this.editedParameter);
			this.ReadOnly = !this.isEditable;
		}

        /// <summary>
        /// Sets the background of the cell depending on dialog EditMode.
        /// </summary>
        private void SetBackColor()
        {
            // Until a read or write result arrives, the back colour is left as it is.
            if (this.lastParameterResult == null)
            {
                return;
            }

            // An error result overrides edit mode and data source.
            if (this.lastParameterResult.HasError)
            {
                this.BackColor = Colors.ReadError;
                return;
            }

            if (this.isEditable)
            {
                this.BackColor = this.lastParameterResult.DataSource == ParameterValueDataSource.OfflineParameter
                    ? Colors.OfflineValue
                    : Colors.DeviceValue;
            }
            else
            {
                this.BackColor = this.lastParameterResult.DataSource == ParameterValueDataSource.OfflineParameter
                    ? Colors.OfflineReadOnlyValue
                    : Colors.DeviceReadOnlyValue;
            }
        }

		/// <summary>
		/// Initializes the control with the specified parameter and value.
		/// </summary>
		/// <param name="parameter">
		/// The parameter to be edited; must not be <see langword="null" />.
		/// </param>
		/// <param name="parameterValue">
		/// The parameter value to be edited; must not be <see langword="null" />.
		/// </param>
        /// <param name="initialValue">The initial value.</param>
        public void Initialize(IParameter parameter, 
            IParameter parameterValue,
            IParameterValue initialValue)
		{
            this.editedParameter = parameter;
            this.editedParameterValue = parameterValue;
			// Must run after editedParameter is set, because editability depends on the parameter.
			this.ApplyEditMode();
            this.InitialValue = initialValue;
            // The field is set directly so initialising does not raise ValueChanged.
            this.isValueChanged = false;
            this.IsValueValid = true;
            this.ShowValue(initialValue);
        }

        /// <summary>
        /// Cancels the current value edit (restores the initial value). 
        /// </summary>
        public void CancelEdit()
        {
            // Without an initial value the typed text stays, but the changed and invalid markers
            // are still cleared.
            if (this.InitialValue != null)
            {
                this.ShowValue(this.InitialValue);
            }

            this.isValueChanged = false;
            this.IsValueValid = true;
            this.SetForeColor();
            this.SetFont();

            if (this.EditCanceled != null)
            {
                this.EditCanceled(this, new EventArgs());
            }
        }

		/// <summary>
		/// Checks current input and determines value validity.
		/// </summary>
		private void ValidateInput()
		{
			string text;
			if (this.valueStyle == ValueStyle.Hexadecimal && !this.Text.StartsWith("0x", StringComparison.Ordinal))
			{
				text = string.Format(CultureInfo.InvariantCulture, "{0}{1}", "0x", this.Text);
			}
			else
			{
				text = this.Text;
			}

			IParseResult result = this.parameterManager.Parse(this.editedParameter, text, Engineering.CultureSettings.RegionalSettings);
				
			// A successful parse with no value counts as invalid, not as empty.
			if (result.Successful && result.Value != null)
			{
                this.IsValueValid = result.Value.IsValid;
			}
			else
			{
                this.IsValueValid = false;
			}

            this.SetFont();
            this.SetForeColor();
        }
		
        /// <summary>
        /// Notifies the specified parameter result.
        /// </summary>
        /// <param name="parameterResult">The parameter result to initialize with.</param>
        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null)            
            {
                return;
            }
            // Results for other parameters are ignored, so one notification can be sent to several
            // controls; the match is by reference to editedParameterValue.
            if (this.editedParameterValue != parameterResult.Parameter)
            {
                return;
            }

            this.lastParameterResult = parameterResult;
            this.SetBackColor();

            // On error the back colour shows the error, but the shown value and InitialValue are
            // kept.
            if (parameterResult.HasError)
            {
                return;
            }

            // InitialValue follows the device even during an edit, so Escape restores the latest
            // read value, not the one at open.
            this.InitialValue = parameterResult.ParameterValue;

            // An edit in progress is never overwritten by incoming values.
            if (this.isValueChanged)
            {
                return;
            }

            this.ShowValue(parameterResult.ParameterValue);
        }

	    /// <summary>
	    /// Shows the value of a parameter result.
	    /// </summary>
	    /// <param name="baseParameterResult">The initial parameter result to initialize with.</param>
	    /// <param name="parameterValue">The parameter value to show.</param>
        public void Notify(IParameterResult baseParameterResult, IParameterValue parameterValue)
	    {
	        // Unlike the other overload, the result's parameter is not checked, so the caller
	        // picks the target control.
	        if (baseParameterResult == null || parameterValue == null)
	        {
	            return;
	        }
	        this.lastParameterResult = baseParameterResult;
	        this.SetBackColor();

	        if (baseParameterResult.HasError)
	        {
	            return;
	        }

	        this.InitialValue = parameterValue;

	        if (this.isValueChanged)
	        {
	            return;
	        }

	        this.ShowValue(parameterValue);
        }

	    /// <summary>
        /// Displays the current value.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        private void ShowValue(IParameterValue parameterValue)
        {
            if (parameterValue == null)
            {
                return;
            }
            // Guards OnTextChanged so showing a value is not treated as user input; if formatting
            // throws, the flag stays true and later typing is ignored.
            programaticChange = true;
            // Metric and default styles convert the device value to editedParameter's type and
            // rebuild it there; hexadecimal formats the given value directly.
            if (this.ValueStyle == ValueStyle.Metric)
            {
              var convValue = Convert.ChangeType(
                    parameterValue.DeviceValue,
                    editedParameter.ValueDataType, CultureInfo.InvariantCulture);
                var value = parameterManager.CreateParameterValue(editedParameter, null, convValue);
                this.Text = value.GetFormattedValueText(NumberFormat.Metric);
            }
            else if (this.ValueStyle == ValueStyle.Hexadecimal)
            {
                Text = parameterValue.GetFormattedValueText(NumberFormat.Hexadecimal);
            }
            else
            {
              var convValue = Convert.ChangeType(
                    parameterValue.DeviceValue,
                    editedParameter.ValueDataType, CultureInfo.InvariantCulture);
                var value = parameterManager.CreateParameterValue(editedParameter, null, convValue);
                this.Text = value.ValueText;
            }
            
            programaticChange = false;
        }

        #region Overrides
        /// <summary>
        /// TextBox override - <c>Invoked when the Text property value changes</c>
        /// </summary>
        /// <param name="e">Event arguments</param>        
        protected override void OnTextChanged(EventArgs e)
        {
            // The base handler is also skipped, so TextChanged subscribers never see programmatic
            // updates.
            if (this.programaticChange)
            {
                return;
            }

            IsValueChanged = true;
            ValidateInput();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// TextBox override - <c>Invoked when a key is pressed</c>
        /// </summary>
        /// <param name="e">Event arguments</param>        
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.CancelEdit();
                // The key is handled so Escape does not also close a containing dialog or grid
                // edit.
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// TextBox override - <c>Invoked before a key press is processed.</c>
        /// </summary>
        /// <param name="e">Event arguments</param>        
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Return is handled in preview, before AcceptsReturn lets the text box consume it; an
            // invalid value is rolled back instead of confirmed.
            if (e.KeyCode == Keys.Return)
            {
                if (this.IsValueValid)
                {
                    this.confirmEdit = true;
                    this.ConfirmEdit();
                }
                else
                {
                    this.CancelEdit();
                }
            }
            else
            {
                // Any other key clears the confirm flag, so leaving after further typing cancels
                // the edit.
                this.confirmEdit = false;
            }

            base.OnPreviewKeyDown(e);
        }


        /// <summary>
        /// TextBox override - <c>Invoked when focus is lost</c>
        /// </summary>
        /// <param name="e">Event arguments</param>        
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Leaving after Enter keeps the confirmed value; leaving with unconfirmed changes
            // restores the initial value.
            if (this.IsValueChanged && !this.confirmEdit)
            {
                this.CancelEdit();
            }
        }


	    /// <summary>
	    /// Confirms the current changes
	    /// </summary>
	    private void ConfirmEdit()
        {
            if (this.ValueConfirmed != null)
            {
                this.ValueConfirmed(this, new EventArgs());
            }

            // The field is set directly; ValueConfirmed handlers run while IsValueChanged is still
            // true.
            this.isValueChanged = false;
            this.SetForeColor();
            this.SetFont();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only editFont is owned here; defaultFont comes from the control and is not
                // disposed.
                if (this.editFont != null)
                {
                    this.editFont.Dispose();
                    this.editFont = null;
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AcceptsReturn = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
