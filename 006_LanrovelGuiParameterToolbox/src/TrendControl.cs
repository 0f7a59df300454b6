using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.ParameterToolbox {
    /// <summary>
    /// Shows a monitored parameter's name and value, and the trend of its recent values as a line.
    /// </summary>
    public class TrendControl : UserControl, IParameterMonitorClient {
        private const int MaximumValueCount = 100;
        private readonly List<double> values = new List<double>();
        private readonly Label label = new Label { Dock = DockStyle.Top, AutoEllipsis = true, Name = "label" };
        private readonly ParameterControl parameterControl = new ParameterControl { Dock = DockStyle.Top, Name = "parameterControl" };
        private readonly Panel trendPanel = new Panel { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle, Name = "trendPanel" };
        private IParameterMonitor parameterMonitor;
        private IParameter currentParameter;

        public TrendControl() {
            trendPanel.Paint += OnTrendPanelPaint;
            Controls.Add(trendPanel);
            Controls.Add(parameterControl);
            Controls.Add(label);
        }

        [Category("Behavior")]
        [DefaultValue((string)null)]
        public IParameterMonitor ParameterMonitor {
            get {
                return parameterMonitor;
            }
            set {
                parameterMonitor?.Unregister(this);
                parameterMonitor = value;
                parameterMonitor?.Register(this);
            }
        }

        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId { get; set; }

        public void Initialize(IParameter parameter) {
            if (parameter == null) {
                throw new ArgumentNullException("parameter");
            }
            Visible = true;
            currentParameter = parameter;
            label.Text = parameter.DisplayName;
            parameterControl.Initialize(parameter);
        }

        public void Release(IParameter parameter) {
            parameterControl.Release(parameter);
        }

        public void NotifyParameterNotFound() {
            Visible = false;
        }

        public void Notify(IParameterResult parameterResult) {
            if (parameterResult == null || parameterResult.Parameter != currentParameter) {
                return;
            }
            parameterControl.Notify(parameterResult);
            if (parameterResult.HasError || parameterResult.ParameterValue?.Value == null) {
                return;
            }
            double value;
            if (!double.TryParse(Convert.ToString(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
                return;
            }
            values.Add(value);
            if (values.Count > MaximumValueCount) {
                values.RemoveAt(0);
            }
            trendPanel.Invalidate();
        }

        private void OnTrendPanelPaint(object sender, PaintEventArgs e) {
            if (values.Count < 2) {
                return;
            }
            double minimum = values.Min();
            double range = Math.Max(values.Max() - minimum, 1.0);
            var size = trendPanel.ClientSize;
            var points = values.Select((value, index) => new PointF(
                index * (size.Width - 1) / (float)(MaximumValueCount - 1),
                (float)((size.Height - 1) * (1.0 - (value - minimum) / range)))).ToArray();
            e.Graphics.DrawLines(Pens.Blue, points);
        }
    }
}
