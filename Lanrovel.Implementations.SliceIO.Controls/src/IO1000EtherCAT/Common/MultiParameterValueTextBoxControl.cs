/*
 * Shows several parameters as one integer in a text box and lets the user edit them through that
 * integer. Initialize sets a bit field width from the mask, and parameter i is placed i field
 * widths to the left. Notify stores read results per key, updates InitialValues and redraws unless
 * the user is typing. Typed text is validated by unpacking each field and parsing it, and Return
 * raises ValueConfirmed, whose own handler writes every field back. A failed write result starts
 * one background thread that re-shows the last read values after ten seconds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Common
{
	public class MultiParameterValueTextBoxControl : TextBox, IParameterResultNotification
	{
		/// <summary>
		/// Lets NotifyFinished call itself again on the UI thread through Invoke.
		/// </summary>
		private delegate void NotifyFinishedDelegate(IParameterResult result);

		private readonly IParameterManager parameterManager;

		private Thread thread;

		private Lanrovel.Gui.Common.EditMode editMode;

		private Font defaultFont;

		private Font editFont;

		private int bitMask;

		/// <summary>
		/// Width of one packed field in bits, computed as floor(log2(bitMask)) + 1, so a mask of 7
		/// gives 3.
		/// </summary>
		private double shiftBits;

		private int maxValue;

		private int minValue;

		private IDictionary<int, IParameter> editParameters;

		/// <summary>
		/// Latest result per parameter key, and these results drive the back color and
		/// ShowLastValue.
		/// </summary>
		private readonly IDictionary<int, IParameterResult> lastParameterResults;

		private IContainer components;

		private Color defaultForeColor = Color.Empty;

		private bool isEditable = true;

		/// <summary>
		/// Starts true so text set before the constructor clears it does not count as user input.
		/// </summary>
		private bool programaticChange = true;

		private bool IsBeingEdited
		{
			get;
			set;
		}

		[Browsable(false)]
		public bool IsValueChanged
		{
			get;
			private set;
		}

		[Browsable(false)]
		public bool IsValueValid
		{
			get;
			private set;
		}

		[Category("Behavior"), DefaultValue(Lanrovel.Gui.Common.EditMode.Auto)]
		public Lanrovel.Gui.Common.EditMode EditMode
		{
			get
			{
				return this.editMode;
			}
			set
			{
				this.editMode = value;
				// ApplyEditMode enumerates editParameters, so it can only run once Initialize has
				// supplied them.
				if (this.editParameters != null)
				{
					this.ApplyEditMode();
				}
				this.SetBackColor();
			}
		}

		[Browsable(false)]
		public IDictionary<int, IParameterValue> InitialValues
		{
			get;
			private set;
		}

		public MultiParameterValueTextBoxControl()
		{
			this.InitializeComponent();
			this.programaticChange = false;
			if (SystemManager.IsInitialized)
			{
				this.parameterManager = SystemManager.GetService<IParameterManager>();
			}
			this.InitialValues = new Dictionary<int, IParameterValue>();
			this.lastParameterResults = new Dictionary<int, IParameterResult>();
		}

		public void NotifyFinished(IParameterResult result)
		{
			// Results can arrive on a worker thread, so the call is sent again through the main
			// form's thread before touching controls.
			if (SystemManager.Main.InvokeRequired)
			{
				SystemManager.Main.Invoke(new MultiParameterValueTextBoxControl.NotifyFinishedDelegate(this.NotifyFinished), new object[]
				{
					result
				});
				return;
			}
			if (!result.HasError)
			{
				return;
			}
			// At most one reset thread runs at a time, so later errors in the ten-second wait
			// start no new one.
			if (this.thread != null && this.thread.IsAlive)
			{
				return;
			}
			this.thread = new Thread(new ThreadStart(this.WaitAndReset))
			{
				IsBackground = true
			};
			this.thread.Start();
		}

		private void WaitAndReset()
		{
			try
			{
				// After ten seconds this marshals ShowLastValue back to the UI thread; any
				// exception, for example from Invoke after the control is gone, is swallowed.
				Thread.Sleep(10000);
				base.Invoke(new ThreadStart(this.ShowLastValue));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Keys must be 0 to Count-1, because packing and unpacking look up parameters by loop
		/// index. InitialValues uses Add, so calling this twice with the same keys throws.
		/// </summary>
		public void Initialize(IDictionary<int, IParameter> parameters, int bitMask)
		{
			this.bitMask = bitMask;
			this.editParameters = parameters;
			this.shiftBits = (double)((int)Math.Log((double)bitMask, 2.0) + 1);
			// With mask 7 and two parameters, this gives 2^(3*2) - 1 = 63, the largest combined
			// value.
			this.maxValue = (int)Math.Pow(2.0, this.shiftBits * (double)this.editParameters.Count) - 1;
			this.minValue = 0;
			foreach (KeyValuePair<int, IParameter> current in parameters)
			{
				this.InitialValues.Add(current.Key, current.Value.DefaultValue);
			}
			this.ApplyEditMode();
			this.ResetEdit();
		}

		/// <summary>
		/// Discards any unconfirmed typing, shows the stored values again and restores the normal
		/// color and font.
		/// </summary>
		public void ResetEdit()
		{
			this.IsValueChanged = false;
			this.IsValueValid = true;
			this.IsBeingEdited = false;
			this.ShowValue(this.InitialValues);
			this.SetForeColor();
			this.SetFont();
		}

		public void Notify(IParameterResult parameterResult)
		{
			if (parameterResult == null)
			{
				return;
			}
			this.Notify(parameterResult, parameterResult.ParameterValue);
		}

		public void Notify(IParameterResult parameterResult, IParameterValue parameterValue)
		{
			if (parameterResult == null || parameterValue == null)
			{
				return;
			}
			// Matches the result to its key by comparing parameter references, and results for
			// parameters not passed to Initialize are ignored.
			KeyValuePair<int, IParameter> keyValuePair = this.editParameters.FirstOrDefault((KeyValuePair<int, IParameter> editParameter) => editParameter.Value == parameterResult.Parameter);
			if (keyValuePair.Value == null)
			{
				return;
			}
			if (!this.lastParameterResults.ContainsKey(keyValuePair.Key))
			{
				this.lastParameterResults.Add(keyValuePair.Key, parameterResult);
			}
			else
			{
				this.lastParameterResults[keyValuePair.Key] = parameterResult;
			}
			this.SetBackColor();
			// Errors still update the stored result and the back color, but they do not change the
			// displayed value.
			if (parameterResult.HasError)
			{
				return;
			}
			this.InitialValues[keyValuePair.Key] = parameterValue;
			// The display is refreshed only while the user is neither editing an editable box nor
			// holding unconfirmed text.
			if (this.isEditable && this.IsBeingEdited)
			{
				return;
			}
			if (this.IsValueChanged)
			{
				return;
			}
			this.ShowValue(this.InitialValues);
		}

		private void ShowLastValue()
		{
			try
			{
				// Nothing is restored while any stored result is missing or still has an error.
				if (this.lastParameterResults.Any((KeyValuePair<int, IParameterResult> parameterResult) => parameterResult.Value == null))
				{
					return;
				}
				if (this.lastParameterResults.Any((KeyValuePair<int, IParameterResult> parameterResult) => parameterResult.Value.HasError))
				{
					return;
				}
				this.SetBackColor();
				IDictionary<int, IParameterValue> dictionary = new Dictionary<int, IParameterValue>();
				for (int i = 0; i < this.editParameters.Count; i++)
				{
					// Rebuilds the values in key order, taking the last read value where one
					// exists and the initial value otherwise.
					dictionary.Add(i, this.lastParameterResults.ContainsKey(i) ? this.lastParameterResults[i].ParameterValue : this.InitialValues[i]);
				}
				this.ShowValue(dictionary);
			}
			catch (Exception)
			{
			}
		}

		public event EventHandler<EventArgs> ValueConfirmed;

		private void SetForeColor()
		{
			// The first call records the designer's color, so later calls can return to it.
			if (this.defaultForeColor.IsEmpty)
			{
				this.defaultForeColor = base.ForeColor;
			}
			if (!this.IsValueValid)
			{
				base.ForeColor = Colors.EditInvalid;
				return;
			}
			if (this.IsValueChanged)
			{
				base.ForeColor = Colors.EditChanged;
				return;
			}
			base.ForeColor = this.defaultForeColor;
		}

		private void SetFont()
		{
			if (this.defaultFont == null)
			{
				this.defaultFont = base.Font;
			}
			if (this.editFont == null)
			{
				// The italic font made here is used only while IsValueChanged is true.
				this.editFont = new Font(base.Font.FontFamily, base.Font.Size, FontStyle.Italic);
			}
			base.Font = (this.IsValueChanged ? this.editFont : this.defaultFont);
		}

		private void ApplyEditMode()
		{
			IActionManager service = SystemManager.GetService<IActionManager>();
			// When an action manager exists and its execution level is not PLC, the box is
			// read-only whatever EditMode says.
			if (service != null && service.ExecutionLevel != ActionManagerExecutionLevel.PLC)
			{
				base.ReadOnly = true;
				this.isEditable = false;
				return;
			}
			// Editable only if every parameter is editable, while ReadOnly is set only by an
			// explicit ReadOnly mode.
			this.isEditable = this.editParameters.All((KeyValuePair<int, IParameter> editParameter) => MultiParameterValueTextBoxControl.IsEditable(this.EditMode, editParameter.Value));
			base.ReadOnly = (this.EditMode == Lanrovel.Gui.Common.EditMode.ReadOnly);
		}

		public static bool IsEditable(Lanrovel.Gui.Common.EditMode editMode, IParameter parameter)
		{
			switch (editMode)
			{
			case Lanrovel.Gui.Common.EditMode.Auto:
				if (parameter == null)
				{
					return false;
				}
				// Auto mode follows the parameter's Writable attribute.
				return (parameter.Attributes & ParameterAttributes.Writable) != 0;
			case Lanrovel.Gui.Common.EditMode.ReadOnly:
				return false;
			case Lanrovel.Gui.Common.EditMode.Editable:
				return true;
			default:
				return false;
			}
		}

		private void SetBackColor()
		{
			// The color is left unchanged until every stored result is present.
			if (this.lastParameterResults.Any((KeyValuePair<int, IParameterResult> parameterResult) => parameterResult.Value == null))
			{
				return;
			}
			if (this.lastParameterResults.Any((KeyValuePair<int, IParameterResult> parameterResult) => parameterResult.Value.HasError))
			{
				base.BackColor = Colors.ReadError;
				return;
			}
			// The offline or device color depends only on the data source of the first stored
			// result.
			bool fromFile = this.lastParameterResults.Count > 0 && this.lastParameterResults.Values.First<IParameterResult>().DataSource == ParameterValueDataSource.File;
			if (this.isEditable)
			{
				base.BackColor = (fromFile ? Colors.OfflineValue : Colors.DeviceValue);
				return;
			}
			base.BackColor = (fromFile ? Colors.OfflineReadOnlyValue : Colors.DeviceReadOnlyValue);
		}

		private void ValidateInput()
		{
			int inputNumber;
			this.IsValueValid = (int.TryParse(base.Text, out inputNumber) && this.ValidateDependentParameterInputs(inputNumber));
			this.SetFont();
			this.SetForeColor();
		}

		private bool ValidateDependentParameterInputs(int inputNumber)
		{
			// Rejects values outside 0 to maxValue before checking each field.
			if (inputNumber > this.maxValue || inputNumber < this.minValue)
			{
				return false;
			}
			for (int i = 0; i < this.editParameters.Count; i++)
			{
				int shift = (int)(this.shiftBits * (double)i);
				// Shift binds tighter than &, so this masks at the field position. With mask 7,
				// input 21 and i = 1, (21 & 56) >> 3 = 2.
				int value = (inputNumber & this.bitMask << shift) >> shift;
				// Each field must parse as a value for its own parameter, or the whole input is
				// invalid.
				IParseResult parseResult = this.parameterManager.Parse(this.editParameters[i], value.ToString(), CultureSettings.RegionalSettings);
				if (!parseResult.Successful || parseResult.Value == null)
				{
					return false;
				}
			}
			return true;
		}

		private void ShowValue(IDictionary<int, IParameterValue> parameterValues)
		{
			// Until every value is known, the current text is kept.
			if (parameterValues.Any((KeyValuePair<int, IParameterValue> parameterValue) => parameterValue.Value == null))
			{
				return;
			}
			this.programaticChange = true;
			// If any value is unverified, the box is shown empty and no partial number appears.
			if (parameterValues.Any((KeyValuePair<int, IParameterValue> parameterValue) => !parameterValue.Value.IsVerified))
			{
				base.Text = string.Empty;
			}
			else
			{
				int combinedValue = 0;
				for (int i = 0; i < parameterValues.Count; i++)
				{
					int shift = (int)(this.shiftBits * (double)i);
					// With mask 7 and values 5 and 2, this gives 5 | (2 << 3) = 21.
					combinedValue |= (Convert.ToUInt16(parameterValues[i].Value) & this.bitMask) << shift;
				}
				base.Text = combinedValue.ToString();
			}
			this.programaticChange = false;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Returns before base.OnTextChanged, so TextChanged subscribers are not told about
			// programmatic updates.
			if (this.programaticChange)
			{
				return;
			}
			this.IsValueChanged = true;
			this.ValidateInput();
			base.OnTextChanged(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Escape throws away the typed text and shows the stored values again.
				this.ResetEdit();
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			if (this.isEditable)
			{
				if (e.KeyCode == Keys.Return)
				{
					// Return confirms valid input and discards invalid input.
					if (this.IsValueValid)
					{
						this.ConfirmEdit();
					}
					else
					{
						this.ResetEdit();
					}
				}
				else if (this.IsAnyNavigationKeyPressed(e.KeyCode))
				{
					// Arrow, Home and End keys mark the box as being edited, so incoming reads do
					// not overwrite the cursor position.
					this.IsBeingEdited = true;
				}
			}
			base.OnPreviewKeyDown(e);
		}

		private bool IsAnyNavigationKeyPressed(Keys key)
		{
			return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || key == Keys.Home || key == Keys.End;
		}

		private void ConfirmEdit()
		{
			if (this.ValueConfirmed != null)
			{
				this.ValueConfirmed(this, new EventArgs());
			}
			// Confirming clears the changed state, so the next read result can replace the text.
			this.IsValueChanged = false;
			this.SetForeColor();
			this.SetFont();
			this.IsBeingEdited = false;
		}

		private void ValueTextBoxControl_MouseDown(object sender, MouseEventArgs e)
		{
			this.IsBeingEdited = true;
		}

		private void ValueTextBoxControl_Enter(object sender, EventArgs e)
		{
			this.IsBeingEdited = true;
		}

		private void ValueTextBoxControl_Leave(object sender, EventArgs e)
		{
			this.IsBeingEdited = false;
			// Leaving the box without confirming throws away the typed value.
			if (this.IsValueChanged)
			{
				this.ResetEdit();
			}
		}

		private void valueEditControl_ValueConfirmed(object sender, EventArgs e)
		{
			if (this.EditMode == Lanrovel.Gui.Common.EditMode.ReadOnly || !this.IsValueValid)
			{
				return;
			}
			int inputNumber = int.Parse(base.Text);
			// Each field is unpacked the same way as in validation and written on its own, from
			// the highest index down to 0. This control is passed as the callback, so
			// NotifyFinished receives each outcome.
			for (int i = this.editParameters.Count - 1; i >= 0; i--)
			{
				int shift = (int)(this.shiftBits * (double)i);
				int value = (inputNumber & this.bitMask << shift) >> shift;
				IParseResult parseResult = this.parameterManager.Parse(this.editParameters[i], value.ToString(), CultureSettings.RegionalSettings);
				this.parameterManager.StartWrite(this, parseResult.Value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				// The italic font is created by this control and released here, while defaultFont
				// is the control's own font and is not disposed.
				if (this.editFont != null)
				{
					this.editFont.Dispose();
					this.editFont = null;
				}
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AcceptsReturn = true;
			this.Enter += new EventHandler(this.ValueTextBoxControl_Enter);
			this.Leave += new EventHandler(this.ValueTextBoxControl_Leave);
			this.MouseDown += new MouseEventHandler(this.ValueTextBoxControl_MouseDown);
			this.ValueConfirmed += new EventHandler<EventArgs>(this.valueEditControl_ValueConfirmed);
			this.ResumeLayout(false);
		}
	}
}
