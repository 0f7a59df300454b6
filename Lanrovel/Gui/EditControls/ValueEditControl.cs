namespace Lanrovel.Gui.EditControls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Shows a parameter value as text, read-only while <see cref="EditMode"/> is
    /// <see cref="Common.EditMode.Disabled"/>.
    /// </summary>
    public class ValueEditControl : UserControl
    {
        private readonly TextBox textBox = new TextBox { Name = "textBox", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, TextAlign = HorizontalAlignment.Right };
        private EditMode editMode;

        public ValueEditControl()
        {
            this.Controls.Add(this.textBox);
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

        public void Initialize(IParameter parameter, IParameterValue parameterValue)
        {
            this.ShowValue(parameterValue ?? parameter?.DefaultValue);
        }

        public void Notify(IParameterResult parameterResult, IParameterValue parameterValue)
        {
            this.ShowValue(parameterResult != null && parameterResult.HasError ? null : parameterValue);
        }

        private void ShowValue(IParameterValue parameterValue)
        {
            this.ParameterValue = parameterValue;
            this.textBox.Text = parameterValue?.ValueText ?? string.Empty;
        }
    }
}
