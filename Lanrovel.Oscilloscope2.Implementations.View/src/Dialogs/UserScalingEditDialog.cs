/*
 * Adds text boxes for a signal source's lower limit, upper limit and unit to the popup dialog, and
 * fills them from the source whenever UserScalableSignalSource is set. LowerLimit and UpperLimit
 * parse the current box text on every get, in the frame's regional culture and with the number set
 * of the source's present limit. Unit returns the text as typed. Nothing here writes back to the
 * source.
 */
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// Edits the lower and upper limit and the unit a signal source is shown with; the values are
    /// read in the frame's regional culture and in the number sets of the source's limits.
    /// </summary>
    internal sealed class UserScalingEditDialog : PopupDialog, IUserScalingEditDialog
    {
        private readonly IToolBase _toolBase;
        private readonly TextBox _lowerLimitTextBox = new TextBox();
        private readonly TextBox _upperLimitTextBox = new TextBox();
        private readonly TextBox _unitTextBox = new TextBox();

        public UserScalingEditDialog(IToolBase toolBase, IUserScalable userScalableSignalSource)
            : base(toolBase)
        {
            _toolBase = toolBase;
            // Two columns, so each label and its text box share a row.
            var layout = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, AutoSize = true };
            layout.Controls.Add(new Label { Text = ViewResources.YPosition1, AutoSize = true });
            layout.Controls.Add(_lowerLimitTextBox);
            layout.Controls.Add(new Label { Text = ViewResources.YPosition2, AutoSize = true });
            layout.Controls.Add(_upperLimitTextBox);
            layout.Controls.Add(new Label { Text = ViewResources.Unit, AutoSize = true });
            layout.Controls.Add(_unitTextBox);
            Controls.Add(layout);
            // Brought in front of the base class's view panel, which fills the same area.
            layout.BringToFront();
            UserScalableSignalSource = userScalableSignalSource;
        }

        public IUserScalable UserScalableSignalSource
        {
            get { return _userScalableSignalSource; }
            set
            {
                _userScalableSignalSource = value;
                // A null source or a null limit shows an empty box.
                _lowerLimitTextBox.Text = value?.LowerLimit?.ToString() ?? string.Empty;
                _upperLimitTextBox.Text = value?.UpperLimit?.ToString() ?? string.Empty;
                _unitTextBox.Text = value?.Unit ?? string.Empty;
            }
        }

        private IUserScalable _userScalableSignalSource;

        public INumber LowerLimit
        {
            get { return Parse(_lowerLimitTextBox.Text, UserScalableSignalSource?.LowerLimit); }
        }

        public INumber UpperLimit
        {
            get { return Parse(_upperLimitTextBox.Text, UserScalableSignalSource?.UpperLimit); }
        }

        public string Unit
        {
            get { return _unitTextBox.Text; }
        }

        private INumber Parse(string text, INumber current)
        {
            if (current == null)
            {
                // With no current limit there is no number set to parse with, so null is returned
                // whatever was typed.
                return null;
            }
            var culture = _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            // When CreateNumber returns null, the present limit is returned, so an entry it
            // rejects reads as no change.
            return current.NumberSet.CreateNumber(text, culture) ?? current;
        }
    }
}
