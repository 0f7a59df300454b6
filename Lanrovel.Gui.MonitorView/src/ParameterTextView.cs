using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Gui.MonitorView
{
    /// <summary>
    /// One slot of the monitor window: the parameter's name as headline, its value and unit, and the buttons that
    /// reduce the slot to a strip or enlarge it. The buttons sit in the headline bar, two levels below the slot.
    /// </summary>
    public class ParameterTextView : UserControl
    {
        private readonly Label headlineLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label valueLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Label unitLabel = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter };
        private readonly Button reduceButton = new Button { Text = "-", Dock = DockStyle.Right, Width = 16 };
        private readonly Button enlargeButton = new Button { Text = "+", Dock = DockStyle.Right, Width = 16 };
        private readonly ToolTip toolTip = new ToolTip();
        private DisplayMode displayMode;
        private bool isMinimized;
        private bool reduceButtonVisible = true;

        public ParameterTextView()
        {
            var headlineBar = new Panel { Dock = DockStyle.Top, Height = 20 };
            headlineBar.Controls.Add(headlineLabel);
            headlineBar.Controls.Add(reduceButton);
            headlineBar.Controls.Add(enlargeButton);
            Controls.Add(valueLabel);
            Controls.Add(unitLabel);
            Controls.Add(headlineBar);
            BorderStyle = BorderStyle.FixedSingle;
            reduceButton.Click += (sender, e) => ReduceButtonClicked?.Invoke(sender, e);
            enlargeButton.Click += (sender, e) => EnlargeButtonClicked?.Invoke(sender, e);
        }

        public event EventHandler ReduceButtonClicked;

        public event EventHandler EnlargeButtonClicked;

        public string Headline
        {
            get { return headlineLabel.Text; }
            set { headlineLabel.Text = value; }
        }

        public string ToolTipText
        {
            get { return toolTip.GetToolTip(headlineLabel); }
            set { toolTip.SetToolTip(headlineLabel, value); }
        }

        /// <summary>
        /// The value shown.
        /// </summary>
        public override string Text
        {
            get { return valueLabel.Text; }
            set { valueLabel.Text = value; }
        }

        public string Unit
        {
            get { return unitLabel.Text; }
            set { unitLabel.Text = value; }
        }

        /// <summary>
        /// The value is shown black from the device, grey from the project and red on an error.
        /// </summary>
        public DisplayMode DisplayMode
        {
            get { return displayMode; }
            set
            {
                displayMode = value;
                valueLabel.ForeColor = value == DisplayMode.Error ? Color.Red : value == DisplayMode.Online ? Color.Black : Color.Gray;
            }
        }

        /// <summary>
        /// A minimized slot is a strip that shows only its enlarge button.
        /// </summary>
        public bool IsMinimized
        {
            get { return isMinimized; }
            set
            {
                isMinimized = value;
                headlineLabel.Visible = valueLabel.Visible = unitLabel.Visible = !value;
                reduceButton.Visible = reduceButtonVisible && !value;
            }
        }

        public bool IsMaximized { get; set; }

        public bool ReduceButtonVisible
        {
            get { return reduceButtonVisible; }
            set
            {
                reduceButtonVisible = value;
                reduceButton.Visible = value && !isMinimized;
            }
        }

        /// <summary>
        /// The place the monitor window works out for the slot before it spreads the remaining width.
        /// </summary>
        public int CalculatedLeft { get; set; }

        public int CalculatedWidth { get; set; }

        /// <summary>
        /// Shows a new value.
        /// </summary>
        public new void TextChanged(string text)
        {
            Text = text;
            valueLabel.Refresh();
        }

        public void RefreshView()
        {
            DisplayMode = displayMode;
            Refresh();
        }
    }
}
