/*
 * Shows one text assembled from several parameters, each of which holds a piece of the text, and
 * writes edits back split across them. Initialize resolves the designer-supplied id strings
 * against a device through the parameter manager, and either keeps all of them or hides the
 * control and keeps none. StartControl subscribes the resolved list; each Notify stores the latest
 * result per parameter, rebuilds the joined text and recolors the text box from the error, online
 * and read-only state. Keystrokes switch an edit mode that stops incoming values from overwriting
 * the text; Return hands the text to a background worker that cuts it into 30-character chunks and
 * writes one value per parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

#pragma warning disable

namespace Lanrovel.Gui.ParameterToolbox {
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Windows.Forms;

    using Lanrovel.Engineering;

    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    using Lanrovel.Services.Parameter;

    /// <summary>
    /// Control to display a text shared by several adjacent parameters.
    /// </summary>
    public class TextDisplayControl : UserControl, IParameterSubscriber {

        #region Constants
        /// <summary>
        /// Number of characters planned per parameter.
        /// </summary>
        private const int CharsPerParameter = 30;
        #endregion

        #region Fields
        /// <summary>
        /// Latest result per parameter; each Notify overwrites the entry for its parameter.
        /// </summary>
        private readonly Dictionary<IParameter, IParameterResult> lastResults = new Dictionary<IParameter, IParameterResult>();

        /// <summary>
        /// Set by any key except Return and Escape; while set, incoming values do not replace the
        /// text box contents.
        /// </summary>
        private bool isEditModeActive;
        /// <summary>
        /// Set only when the text changes during edit mode, so values written in by
        /// UpdateParameterValues never count as a user change.
        /// </summary>
        private bool textChanged;
        private bool isTextValid;
        /// <summary>
        /// Both are recomputed by UpdateParameterValues and read by UpdateView to pick the back
        /// color.
        /// </summary>
        private bool isOnline;
        private bool hasError;
        /// <summary>
        /// True while Initialize has hidden the control because an id was unresolved.
        /// </summary>
        private bool hiddenByInitialize;

        /// <summary>
        /// Designer-serialized id strings; the Parameters setter replaces the whole collection.
        /// </summary>
        private Collection<string> parameterIdCollection = new Collection<string>();

        private IContainer components;
        private Label label;
        private TextBox textBox1;
        private ToolTip toolTip;
        private BackgroundWorker backgroundWorker1;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextDisplayControl() {
            InitializeComponent();

            if (SystemManager.IsInitialized) {
                // Without an initialized SystemManager the manager stays null and Dispose skips
                // unsubscribing.
                ParameterManager = SystemManager.GetService<IParameterManager>();
            }
        }
        #endregion

        #region Properties

        private IParameterManager ParameterManager { get; set; }

        private readonly List<IParameter> parameters = new List<IParameter>();

        /// <summary>
        /// UI property for the parameter ids.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public Collection<string> Parameters {
            get {
                return parameterIdCollection;
            }
            set {
                parameterIdCollection = value;
            }
        }

        /// <summary>
        /// UI property for TextBox visible text.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TextBoxText {
            get {
                return textBox1.Text;
            }
            set {
                textBox1.Text = value;
            }
        }

        /// <summary>
        /// UI property for Label visible text.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("$DISPLAYNAME$")]
        public string LabelText {
            get {
                return label.Text;
            }
            set {
                label.Text = value;
            }
        }

        /// <summary>
        /// UI property for setting the TextBox to read only.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsReadOnly {
            get {
                return textBox1.ReadOnly;
            }
            set {
                textBox1.ReadOnly = value;
            }
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Initializes the control. The Uris must be valid. The ParameterManager property must already be initialized.
        /// </summary>
        public void Initialize(IDevice device) {
            // Once parameters are resolved, later calls do nothing; after a failed resolution the
            // list is cleared, so a later call tries again.
            if (parameters.Count > 0) {
                return;
            }

            // buffer for all parameter display names
            var tooltip = new StringBuilder();

            // tool tip text
            string msg;

            // Ids that fail to parse are skipped but still counted in parameterIdCollection.Count,
            // so they also cause the hiding below.
            foreach (var curId in parameterIdCollection) {
                // get parameter from device
                ParameterId parameterId = ParameterMonitorComponent.ParseParameterId(curId, 0);
                if (parameterId == null) {
                    continue;
                }
                var parameter = ParameterManager.GetParameter(device, parameterId);
                if (parameter != null) {
                    parameters.Add(parameter);
                    tooltip.AppendLine(parameter.FullName);
                }
            }
            // All or nothing: with 3 ids and 2 resolved parameters the control is hidden and the 2
            // are discarded.
            if (parameters.Count < parameterIdCollection.Count) {
                Visible = false;
                hiddenByInitialize = true;
                parameters.Clear();
            }
            else if (hiddenByInitialize) {
                Visible = true;
                hiddenByInitialize = false;
            }
            // Also covers an empty id collection: 0 is not less than 0, and the method returns
            // here with the control unchanged.
            if (parameters.Count == 0) {
                return;
            }

            // set label text
            if (String.Compare(LabelText, "$DISPLAYNAME$", StringComparison.OrdinalIgnoreCase) == 0) {
                // Only the first parameter names the label.
                LabelText = GetShortDisplayName(parameters[0]);
            }

            // attach tool tips
            msg = tooltip.ToString();
            // AutoPopDelay is in milliseconds, keeping the tooltip (one full name per line) up for
            // 32 seconds.
            toolTip.AutoPopDelay = 32000;
            toolTip.SetToolTip(textBox1, msg);
            toolTip.SetToolTip(this, msg);

        }

        /// <summary>
        /// Start updating the text.
        /// </summary>
        public void StartControl() {
            // Subscribes whatever Initialize resolved, which is an empty list if it was not called
            // or did not resolve every id.
            ParameterManager.Subscribe(this, parameters);
        }

        /// <summary>
        /// Stop updating the text.
        /// </summary>
        public void StopControl() {
            ParameterManager.Unsubscribe(this);
        }

        /// <summary>
        /// Joins the ValueText of each parameter in list order; results with a null value add
        /// nothing.
        /// </summary>
        private void UpdateParameterValues() {
            var builder = new StringBuilder();
            hasError = false;
            isOnline = false;
            foreach (var parameter in parameters) {
                IParameterResult lastResult;
                // Until every parameter has a result the text box is left untouched, while
                // hasError and isOnline keep only what was seen before the missing entry.
                if (!lastResults.TryGetValue(parameter, out lastResult)) {
                    return;
                }
                if (lastResult.DataSource == ParameterValueDataSource.OnlineValue) {
                    isOnline = true;
                }
                if (lastResult.HasError) {
                    hasError = true;
                    // After an error the remaining parameters are skipped, but the text built so
                    // far is still written below.
                    break;
                }
                var parameterValue = lastResult.ParameterValue;
                if (parameterValue != null && parameterValue.Value != null) {
                    builder.Append(parameterValue.ValueText);
                }
            }
            // An ongoing edit is not overwritten by incoming values.
            if (!isEditModeActive) {
                textBox1.Text = builder.ToString();
            }
        }

        /// <summary>
        /// Back color: an error wins over online, online over offline, and read-only selects the
        /// read-only shade of each.
        /// </summary>
        private void UpdateView() {
            if (hasError) {
                textBox1.BackColor = Common.Colors.ReadError;
            }
            else if (isOnline) {
                if (IsReadOnly) {
                    textBox1.BackColor = Common.Colors.DeviceReadOnlyValue;
                }
                else {
                    textBox1.BackColor = Common.Colors.DeviceValue;
                }
            }
            else {
                if (IsReadOnly) {
                    textBox1.BackColor = Common.Colors.OfflineReadOnlyValue;
                }
                else {
                    textBox1.BackColor = Common.Colors.OfflineValue;
                }
            }

            // Fore color: unchanged text uses the normal window color; changed text uses one color
            // when its length is valid and another when it is too long.
            if (!textChanged) {
                textBox1.ForeColor = SystemColors.WindowText;
            }
            else if (isTextValid) {
                textBox1.ForeColor = Common.Colors.EditChanged;
            }
            else {
                textBox1.ForeColor = Common.Colors.EditInvalid;
            }

            // A new Font is only created when the italic state must actually change.
            if (textChanged && !textBox1.Font.Italic) {
                textBox1.Font = new Font(textBox1.Font, FontStyle.Italic);
            }
            else if (!textChanged && textBox1.Font.Italic) {
                textBox1.Font = new Font(textBox1.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Returns the part after the first ": ", so "Pump: Speed" gives "Speed"; with no ": " or
        /// nothing after it, as in "Pump: ", the whole name is returned.
        /// </summary>
        private static string GetShortDisplayName(IParameter parameter) {
            string displayName = parameter.DisplayName;

            int pos = displayName.IndexOf(": ", StringComparison.OrdinalIgnoreCase);
            if (pos < 0 || pos + 2 >= displayName.Length) {
                return displayName;
            }
            return displayName.Substring(pos + 2);
        }
        #endregion

        #region IParameterSubscriber

        /// <summary>
        /// <see cref="IParameterSubscriber.Notify"/>
        /// </summary>
        public void Notify(IParameterResult parameterResult) {
            var parameter = parameterResult.Parameter;
            // Results for parameters not resolved by Initialize are ignored.
            if (!parameters.Contains(parameter)) {
                return;
            }

            lastResults[parameter] = parameterResult;
            UpdateParameterValues();
            UpdateView();
        }
        #endregion

        #region TextBox Event Handling

        /// <summary>
        /// Read-only text boxes ignore all keys here, so they never enter edit mode.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e) {
            if (IsReadOnly) {
                return;
            }
            if (e.KeyCode == Keys.Return) {
                if (!isTextValid) {
                    return;
                }
                // The text is handed over as the worker argument, so DoWork gets a copy taken on
                // the UI thread; while the worker is busy, Return does nothing and the edit stays
                // open.
                if (!backgroundWorker1.IsBusy) {
                    backgroundWorker1.RunWorkerAsync(textBox1.Text);
                    isEditModeActive = false;
                    textChanged = false;
                    UpdateView();
                }
            }
            else if (e.KeyCode == Keys.Escape) {
                // Escape leaves the typed text in place, but with edit mode off the next
                // notification replaces it with the device text.
                isEditModeActive = false;
                textChanged = false;
                UpdateView();
            }
            else {
                // Any other key, including arrows, turns on edit mode; KeyDown runs before
                // TextChanged, so the flag is already set when the typed character changes the
                // text.
                isEditModeActive = true;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e) {
            // Valid while the text fits all chunks: with 3 parameters up to 90 characters; with no
            // parameters only empty text is valid.
            isTextValid = textBox1.Text.Length <= parameters.Count * CharsPerParameter;
            if (isEditModeActive) {
                textChanged = true;
            }
            UpdateView();
        }
        #endregion

        #region BackgroundWorker Event Handling
        /// <summary>
        /// Runs on the worker thread and reads the parameter list and manager directly.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            string value = e.Argument as string;
            if (value == null) {
                return;
            }
            int pos = 0;
            List<IParameterValue> paramValues = new List<IParameterValue>();

            foreach (IParameter parameter in parameters) {
                // Chunks of CharsPerParameter per parameter. With 3 parameters, 65 characters give
                // 30, 30 and 5, while 40 characters give 30 and 10 and the third parameter is
                // written empty. Empty text clears every parameter.
                string chunk = pos >= value.Length ? String.Empty : value.Substring(pos, Math.Min(CharsPerParameter, value.Length - pos));
                // Advances by a full chunk even when the last chunk was shorter, so later
                // parameters get empty text.
                pos = pos + CharsPerParameter;
                IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, chunk, null);
                paramValues.Add(parameterValue);
            }
            // Schreibe die neuen Texte
            if (paramValues.Count == 0) {
                // With no resolved parameters nothing is written.
                return;
            }
            // All chunks are written in a single call.
            ParameterManager.Write(paramValues);
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Stops updating and releases the used resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Unsubscribes whenever a manager exists, whether or not StartControl was called.
            if (ParameterManager != null) {
                StopControl();
            }
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The worker only has a DoWork handler, so nothing runs on the UI thread when a write
        /// finishes.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TextDisplayControl));
            label = new Label();
            textBox1 = new TextBox();
            toolTip = new ToolTip(components);
            backgroundWorker1 = new BackgroundWorker();
            SuspendLayout();
            // 
            // label
            // 
            label.AutoEllipsis = true;
            resources.ApplyResources(label, "label");
            label.Name = "label";
            label.UseMnemonic = false;
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
            textBox1.KeyDown += new KeyEventHandler(textBox1_KeyDown);
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            // 
            // TextDisplayControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(textBox1);
            Controls.Add(label);
            Name = "TextDisplayControl";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
