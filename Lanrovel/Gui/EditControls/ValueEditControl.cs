namespace Lanrovel.Gui.EditControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.Common;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Shows a parameter value as text, read-only while <see cref="EditMode"/> is
    /// <see cref="Common.EditMode.Disabled"/>.
    /// </summary>
    public class ValueEditControl : UserControl
    {
        private readonly TextBox textBox = new TextBox { Name = "textBox", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, TextAlign = HorizontalAlignment.Right };
        private EditMode editMode;
        private IParameter parameter;
        private IParameterValue shownValue;

        public ValueEditControl()
        {
            this.Controls.Add(this.textBox);
            this.textBox.KeyDown += this.TextBoxKeyDown;
            this.Size = new Size(100, 20);
        }

        [Category("Behavior")]
        [DefaultValue(EditMode.Default)]
        public EditMode EditMode
        {
            get => this.editMode;
            set
            {
                this.editMode = value;
                this.textBox.ReadOnly = value == EditMode.Disabled;
            }
        }

        public override Color BackColor
        {
            get => base.BackColor;
            set
            {
                base.BackColor = value;
                this.textBox.BackColor = value;
            }
        }

        /// <summary>
        /// Gets the value shown.
        /// </summary>
        [Browsable(false)]
        public IParameterValue ParameterValue { get; private set; }

        /// <summary>
        /// Raised when the user confirms the text (Enter) and it gives a valid value; <see cref="ParameterValue"/> then holds it.
        /// </summary>
        public event EventHandler<EventArgs> ValueConfirmed;

        /// <summary>
        /// Raised when the user cancels the edit (Escape); the value shown before is restored.
        /// </summary>
        public event EventHandler<EventArgs> EditCanceled;

        /// <summary>
        /// Whether the text differs from the value shown last.
        /// </summary>
        [Browsable(false)]
        public bool IsValueChanged => this.textBox.Text != (this.shownValue?.ValueText ?? string.Empty);

        /// <summary>
        /// Whether the text parses to a value of the parameter.
        /// </summary>
        [Browsable(false)]
        public bool IsValueValid => this.ParseText()?.Successful == true;

        public void Initialize(IParameter parameter, IParameterValue parameterValue)
        {
            this.parameter = parameter;
            this.ShowValue(parameterValue ?? parameter?.DefaultValue);
        }

        public void Notify(IParameterResult parameterResult, IParameterValue parameterValue)
        {
            this.ShowValue(parameterResult != null && parameterResult.HasError ? null : parameterValue);
        }

        private IParseResult ParseText()
        {
            return this.parameter == null ? null : SystemManager.GetService<IParameterManager>().Parse(this.parameter, this.textBox.Text);
        }

        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.ShowValue(this.shownValue);
                this.EditCanceled?.Invoke(this, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Enter && !this.textBox.ReadOnly)
            {
                var result = this.ParseText();
                if (result != null && result.Successful)
                {
                    this.ParameterValue = result.Value;
                    this.ValueConfirmed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private void ShowValue(IParameterValue parameterValue)
        {
            this.ParameterValue = parameterValue;
            this.shownValue = parameterValue;
            this.textBox.Text = parameterValue?.ValueText ?? string.Empty;
        }
    }
}
