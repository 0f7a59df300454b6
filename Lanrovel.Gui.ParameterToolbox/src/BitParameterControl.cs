namespace Lanrovel.Gui.ParameterToolbox
{
    #region Using directives
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Parameter;
    #endregion

    /// <summary>
    /// Control to be used on a parameter toolbox form which represents a single parameter of the bit parameter type.
    /// </summary>
    public partial class BitParameterControl : UserControl, IParameterMonitorClient
    {
        private BitCountStyle _bitCountStyle;
        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;
        private IParameterValue currentValue;
        readonly Dictionary<int, Label> bitControls = new Dictionary<int, Label>(32);

        /// <summary>
        /// Initializes a new instance of the BitParameterControl class.
        /// </summary>
        public BitParameterControl()
        {
            InitializeComponent();
            // The default style is None, so a new control starts with 32 boxes.
            ApplyBitCountStyle(BitCountStyle);
        }

        #region Parameter Control properties

        /// <summary>
        /// Gets or sets the label text.
        /// </summary>
        [Category("Appearance"), DefaultValue("$DISPLAYNAME$")]
        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// Gets or sets the alignment of text within the label of the parameter control.
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleLeft), Category("Appearance")]
        public ContentAlignment LabelTextAlign
        {
            get { return label.TextAlign; }
            set { label.TextAlign = value; }
        }

        /// <summary>
        /// Gets or sets the bit count style. 
        /// </summary>
        [Category("Behavior"), DefaultValue(BitCountStyle.None)]
        public BitCountStyle BitCountStyle
        {
            get { return _bitCountStyle; }
            set
            {
                _bitCountStyle = value;
                ApplyBitCountStyle(_bitCountStyle);
            }
        }

        /// <summary>
        /// Gets or sets the parameter monitor.
        /// </summary>
        [Category("Behavior"), DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get { return parameterMonitor; }
            set
            {
                // Unregister from the previous monitor first, so only the current monitor sends
                // results to this control.
                if (parameterMonitor != null)
                {
                    parameterMonitor.Unregister(this);
                }

                parameterMonitor = value;

                if (parameterMonitor != null)
                {
                    parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Gets or sets the parameter identifier.
        /// </summary>
        [Category("Behavior"), DefaultValue("")]
        public string ParameterId { get; set; }

        #endregion

        #region IParameterControl methods

        /// <summary>
        /// Initializes the control with a reference to the parameter object it displays and edits.
        /// </summary>
        /// <param name="parameter">The parameter object</param>
        public void Initialize(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // Reset visibility, since NotifyParameterNotFound may have hidden the control.
            Visible = true;

            // store reference to the parameter object for later use
            this.currentParameter = parameter;

            // store reference to default value for later use
            this.currentValue = parameter.DefaultValue;

            // set label text to display name of parameter if string $DISPLAYNAME$ is set
            if (string.Compare(this.LabelText, "$DISPLAYNAME$", StringComparison.OrdinalIgnoreCase) == 0)
            {
                this.LabelText = this.currentParameter.DisplayName;
            }

            // automatic detecting of BitCountStype by inspecting parameters size
            if (BitCountStyle == BitCountStyle.None)
            {
                // Only 1, 2 and 4 byte values change the box count. Values of any other size, such
                // as long or double (8 bytes), or an unsupported type (0 bytes), keep the 32 boxes
                // built while the style is None. The style is applied directly rather than stored,
                // so BitCountStyle stays None and the next Initialize detects the size again.
                byte[] bytes = GetBytes(currentValue.Value);

                if (bytes.Length == 1)
                {
                    ApplyBitCountStyle(BitCountStyle.BitCount8);
                }
                else if (bytes.Length == 2)
                {
                    ApplyBitCountStyle(BitCountStyle.BitCount16);
                }
                else if (bytes.Length == 4)
                {
                    ApplyBitCountStyle(BitCountStyle.BitCount32);
                }
            }

            // Set Tooltips on bit labels...
            var bitField = this.currentParameter.Option as IBitField;

            if (bitField != null)
            {
                SetBitToolTips(bitField);
            }

            ShowValue(currentValue);

            // This is 32000 ms, so a tooltip stays up about 32 seconds.
            toolTip.AutoPopDelay = 32000;
            toolTip.SetToolTip(this.pbIcon, currentParameter.FullName);
        }

        /// <summary>
        /// Release the reference to the parameter, which was hold by the paramter control.
        /// </summary>
        /// <param name="parameter">The parameter to release.</param>
        public void Release(IParameter parameter)
        {
            // Clearing the reference makes Notify ignore any later results.
            this.currentParameter = null;
        }
        #endregion

        #region IParameterMonitorClient methods

        /// <summary>
        /// Notify the parameter monitor client about no element found.
        /// </summary>
        public void NotifyParameterNotFound()
        {
            Visible = false;
        }

        /// <summary>
        /// Notifies the parameter control about a parameter result.
        /// </summary>
        /// <param name="parameterResult">The parameterResult.</param>
        public void Notify(IParameterResult parameterResult)
        {
            if (parameterResult == null)
            {
                return;
            }

            // Parameters are compared by reference, so results for other parameters are ignored,
            // and so are all results after Release.
            if (parameterResult.Parameter == this.currentParameter)
            {
                if (!parameterResult.HasError)
                {
                    // store read parameter value for later use
                    this.currentValue = parameterResult.ParameterValue;

                    // display value read from the device
                    ShowValue(currentValue);

                    // Offline values and values read from the device get different colours so the
                    // user can tell their source.
                    if (parameterResult.DataSource == ParameterValueDataSource.OfflineDictionary)
                    {
                        SetBitControlBackColor(Common.Colors.OfflineReadOnlyValue);
                    }
                    else
                    {
                        SetBitControlBackColor(Common.Colors.DeviceReadOnlyValue);
                    }
                }
                else
                {
                    // On a read error, the last shown bits stay as they were and only the colour
                    // marks the failure.
                    SetBitControlBackColor(Common.Colors.ReadError);
                }
            }
        }
        #endregion

        #region Utility Methods

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static byte[] GetBytes(object value)
        {
            byte[] bytes;

            if (value is byte)
            {
                bytes = new[] { (byte)value };
            }
            else if (value is sbyte)
            {
                // Casting through sbyte keeps the two's-complement bits, so -1 shows as 0xFF.
                bytes = new[] { (byte)(sbyte)value };
            }
            else if (value is short)
            {
                bytes = BitConverter.GetBytes((short)value);
            }
            else if (value is ushort)
            {
                bytes = BitConverter.GetBytes((ushort)value);
            }
            else if (value is int)
            {
                bytes = BitConverter.GetBytes((int)value);
            }
            else if (value is uint)
            {
                bytes = BitConverter.GetBytes((uint)value);
            }
            else if (value is long)
            {
                bytes = BitConverter.GetBytes((long)value);
            }
            else if (value is ulong)
            {
                bytes = BitConverter.GetBytes((ulong)value);
            }
            else if (value is float)
            {
                bytes = BitConverter.GetBytes((float)value);
            }
            else if (value is double)
            {
                bytes = BitConverter.GetBytes((double)value);
            }
            else if (value is bool)
            {
                // A bool converts to one byte and therefore gets 8 boxes.
                bytes = BitConverter.GetBytes((bool)value);
            }
            else
            {
                // An unsupported type gives no bits, so ShowValue leaves every box unchanged.
                bytes = new byte[0];
            }
            return bytes;
        }

        /// <summary>
        /// Shows the value.
        /// </summary>
        /// <param name="parameterValue">The parameter value.</param>
        private void ShowValue(IParameterValue parameterValue)
        {
            // BitArray numbers bits from the least significant bit of byte 0. BitConverter uses
            // machine byte order, so on a little-endian machine index i is bit i of the value.
            // Bits without a box (for example bits 32 to 63 of a long) are skipped. Boxes beyond
            // the value's bit count keep their previous text.
            var bitarr = new BitArray(GetBytes(parameterValue.Value));

            for (int i = 0; i < bitarr.Count; i++)
            {
                Label x;
                if (bitControls.TryGetValue(i, out x))
                {
                    if (bitarr.Get(i))
                    {
                        x.Text = "1";
                    }
                    else
                    {
                        x.Text = "0";
                    }
                }
            }
        }

        /// <summary>
        /// Creates the bit control.
        /// </summary>
        /// <returns>Label control</returns>
        private static Label CreateBitControl()
        {
            return new Label
            {
                Size = new Size(11, 21),
                Text = "0",
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle
            };
        }

        /// <summary>
        /// Creates the bit controls.
        /// </summary>
        /// <param name="count">The count.</param>
        private void CreateBitControls(int count)
        {
            // exit if control count does not change
            if (count == bitControls.Count)
            {
                return;
            }

            // remove anthing previously created...
            foreach (var label in bitControls.Values)
            {
                Controls.Remove(label);
            }

            bitControls.Clear();

            Control lastControl = null;

            // create new bit controls..
            for (int i = 0; i < count; i++)
            {
                Label x = CreateBitControl();

                int gap = 0;

                // add a 1 pixel gap after 8 bits have been created.
                if (i % 8 == 0 && i > 0)
                {
                    gap = 1;
                }

                // Boxes are 11 px wide but placed 10 px apart, so neighbouring borders overlap by
                // one pixel. The extra pixel shifts only the box that starts each new byte (i = 8,
                // 16, 24).
                x.Location = new Point(165 + (10 * i) + gap, 0);

                Controls.Add(x);

                // Keys are bit numbers, so the leftmost box holds the highest bit. With count 8,
                // the box at x = 165 is bit 7 and the box at x = 235 is bit 0.
                bitControls[count - 1 - i] = x;

                lastControl = x;
            }

            if (lastControl == null)
            {
                // With no boxes, the width covers only the area left of the first box position.
                Width = 165;
            }
            else
            {
                Width = lastControl.Right;
            }
        }

        /// <summary>
        /// Sets the color of the bit control.
        /// </summary>
        /// <param name="color">The color.</param>
        private void SetBitControlBackColor(Color color)
        {
            foreach (var label in bitControls.Values)
            {
                label.BackColor = color;
            }
        }

        /// <summary>
        /// Sets the bit tool tips.
        /// </summary>
        /// <param name="bitField">The bit field.</param>
        private void SetBitToolTips(IBitField bitField)
        {
            foreach (var item in bitControls)
            {
                // Boxes at or above the bit field's BitCount get no tooltip from this call.
                if (item.Key < bitField.BitCount)
                {
                    toolTip.SetToolTip(item.Value, bitField.GetBitText(item.Key));
                }
            }
        }

        /// <summary>
        /// Applies the style of the bit count.
        /// </summary>
        /// <param name="bitCountStyle">The bit count style.</param>
        private void ApplyBitCountStyle(BitCountStyle bitCountStyle)
        {
            if (bitCountStyle == BitCountStyle.BitCount8)
            {
                CreateBitControls(8);
            }

            if (bitCountStyle == BitCountStyle.BitCount16)
            {
                CreateBitControls(16);
            }

            // None falls back to 32 boxes, the widest layout.
            if (bitCountStyle == BitCountStyle.BitCount32 || bitCountStyle == BitCountStyle.None)
            {
                CreateBitControls(32);
            }
        }
        #endregion

        private void pbIcon_MouseEnter(object sender, EventArgs e)
        {
            // Switching the tooltip off and on again lets the icon tooltip show once more each
            // time the pointer enters it.
            toolTip.Active = false;
            toolTip.Active = true;
        }
    }
}
