/*
 * Presents one safety parameter value in a parameter list, builds its tooltip and display text,
 * and writes a verified new value back. For select-list parameters the constructor builds a map
 * from raw values to display texts. SafetyValue, AllowedValues and the verify and set commands use
 * that map to translate between the text the user sees and the stored value. Setting a value first
 * requires an open parameter set and then verifies the text through the parameter manager. It then
 * encodes the value with the list view model's parameter coder and passes it to the manager only
 * when encoding succeeds. Help requests go to the owning list view model.
 */
namespace Lanrovel.Safety.EditorModule.ViewModels
{
    using Common;
    using Lanrovel.Safety.Model;
    using Properties;
    using Services;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    public class SafetyParameterViewModel : Observable<SafetyParameterViewModel>
    {
        private readonly ISafetyParameterManager safetyParameterManager;
        private readonly ParameterListViewModel parameterListViewModel;
        /// <summary>
        /// Maps raw values to display texts for select-list parameters and stays null for any other
        /// range type; the members below use that null to choose between text lookup and plain
        /// ToString.
        /// </summary>
        private readonly Dictionary<object, string> selectableValues;
        private static readonly System.ComponentModel.PropertyChangedEventArgs SafetyValueProperty;
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsValidValueProperty;
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsEnabledProperty;
        private static readonly System.ComponentModel.PropertyChangedEventArgs EditedValueProperty;
        private bool isValidValue;
        /// <summary>
        /// Starts true, so a row is enabled until the owner sets it otherwise.
        /// </summary>
        private bool isEnabled = true;
        private IParameterValue parameterValue;
        private string editedValue;

        static SafetyParameterViewModel()
        {
            SafetyValueProperty = CreateArgs(x => x.SafetyValue);
            IsValidValueProperty = CreateArgs(x => x.IsValidValue);
            IsEnabledProperty = CreateArgs(x => x.IsEnabled);
            EditedValueProperty = CreateArgs(x => x.EditedValue);
        }

        public SafetyParameterViewModel(IParameterValue parameterValue, ISafetyParameterManager safetyParameterManager, ParameterListViewModel parameterListViewModel, bool readOnly)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue");
            }

            this.ParameterValue = parameterValue;
            this.safetyParameterManager = safetyParameterManager;
            this.parameterListViewModel = parameterListViewModel;

            this.IsReadOnly = readOnly;

            this.SetParameterValueCommand = new RelayCommand(this.DoSetParameterValue);
            this.VerifyParameterValueCommand = new RelayCommand(this.DoVerifyParameterValue);
            this.HelpRequestedCommand = new RelayCommand(this.DoHelpRequested);
            // Dictionary.Add throws ArgumentException if the select list yields the same value
            // twice, so the list's values must be distinct.
            var selectList = parameterValue.Parameter.ValueRange as ISelectList;
            if (selectList != null)
            {
                this.selectableValues = new Dictionary<object, string>();
                foreach (var value in selectList.Values)
                {
                    var text = selectList.GetText(value);
                    this.selectableValues.Add(value, text);
                }
            }
        }

        /// <summary>
        /// The setter raises a change for SafetyValue rather than for this property, because
        /// SafetyValue is the bound text derived from it.
        /// </summary>
        internal IParameterValue ParameterValue
        {
            get
            {
                return this.parameterValue;
            }

            set
            {
                this.parameterValue = value;
                this.OnPropertyChanged(SafetyValueProperty);
            }
        }

        public string DisplayName
        {
            get
            {
                return this.ParameterValue.Parameter.DisplayName;
            }
        }

        public string Description
        {
            get
            {
                return this.ParameterValue.Parameter.Description;
            }
        }

        public string ToolTipText
        {
            get
            {
                // A numeric range gives the description plus lines for minimum, maximum, step and
                // default, each followed by the unit.
                var range = this.ParameterValue.Parameter.ValueRange as IValueRange;
                if (range != null)
                {
                    // Padding to length plus one puts a single space in front, so "mm" becomes "
                    // mm" and a line reads like "5 mm"; a null or empty unit adds nothing.
                    var unit = string.IsNullOrEmpty(this.parameterValue.Parameter.Unit) ? string.Empty : this.parameterValue.Parameter.Unit.PadLeft(this.parameterValue.Parameter.Unit.Length + 1);
                    return this.ParameterValue.Parameter.Description + Environment.NewLine +
                        Resources.Minimum.PadRight(Resources.Minimum.Length + 1) + range.Minimum + unit + Environment.NewLine +
                        Resources.Maximum.PadRight(Resources.Maximum.Length + 1) + range.Maximum + unit + Environment.NewLine +
                        Resources.StepSize.PadRight(Resources.StepSize.Length + 1) + range.ValueStep + unit + Environment.NewLine +
                        Resources.DefaultValue.PadRight(Resources.DefaultValue.Length + 1) + this.ParameterValue.Parameter.DefaultValue + unit;
                }
                else
                {
                    var isISelectList = this.ParameterValue.Parameter.ValueRange as ISelectList;
                    // For a select list the default is shown only when the list view model has a
                    // description manager and it returns non-empty text for the default value;
                    // otherwise only the description appears.
                    if (isISelectList != null && this.parameterListViewModel.DescriptionManager != null)
                    {
                        var defaultValueText = this.parameterListViewModel.DescriptionManager.GetSelectText(this.parameterValue.Parameter, this.parameterValue.Parameter.DefaultValue);
                        if (string.IsNullOrEmpty(defaultValueText))
                        {
                            return ParameterValue.Parameter.Description;
                        }
                        else
                        {
                            return this.ParameterValue.Parameter.Description + Environment.NewLine +
                                Resources.DefaultValue.PadRight(Resources.DefaultValue.Length + 1) + defaultValueText;
                        }
                    }
                    else
                    {
                        return this.ParameterValue.Parameter.Description;
                    }
                }
            }
        }

        public string SafetyValue
        {
            get
            {
                // Select lists show the mapped display text; a value missing from the map, and
                // every non-select parameter, falls back to ToString, so Value must not be null
                // here.
                if (this.selectableValues != null && this.selectableValues.ContainsKey(this.ParameterValue.Value))
                {
                    return this.selectableValues[this.ParameterValue.Value];
                }
                else
                {
                    return this.ParameterValue.Value.ToString();
                }
            }
        }

        public string EditedValue
        {
            get
            {
                return this.editedValue;
            }

            set
            {
                this.editedValue = value;
                this.OnPropertyChanged(EditedValueProperty);
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }

            internal set
            {
                this.isEnabled = value;
                this.OnPropertyChanged(IsEnabledProperty);
            }
        }

        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// True only for the parameter whose Id is exactly "ModulID"; string equality is ordinal
        /// and case-sensitive.
        /// </summary>
        public bool IsBitfield
        {
            get { return this.parameterValue.Parameter.Id == "ModulID"; }
        }

        public bool IsValidValue
        {
            get
            {
                return this.isValidValue;
            }

            set
            {
                this.isValidValue = value;
                this.OnPropertyChanged(IsValidValueProperty);
            }
        }

        public string Unit
        {
            get
            {
                return this.ParameterValue.Parameter.Unit;
            }
        }

        /// <summary>
        /// Builds a new collection from the map's display texts on each read, and returns null for
        /// non-select parameters.
        /// </summary>
        public ObservableCollection<string> AllowedValues
        {
            get
            {
                if (this.selectableValues != null)
                {
                    return new ObservableCollection<string>(this.selectableValues.Values);
                }

                return null;
            }
        }

        public ICommand SetParameterValueCommand { get; private set; }

        public ICommand VerifyParameterValueCommand { get; private set; }

        public RelayCommand HelpRequestedCommand { get; private set; }

        /// <summary>
        /// Command handler that writes an edited value back; every failing step returns silently
        /// without a message to the user.
        /// </summary>
        private void DoSetParameterValue(object obj)
        {
            if (!this.safetyParameterManager.HasParameterset)
            {
                return;
            }

            // Verification runs again here, so IsValidValue reflects this exact text even if the
            // verify command was never executed.
            this.DoVerifyParameterValue(obj);
            if (!this.IsValidValue)
            {
                return;
            }

            var localValue = obj as string;
            if (localValue != null)
            {
                var newParameterValue = default(IParameterValue);
                var param = this.ParameterValue.Parameter;
                if (this.selectableValues != null)
                {
                    // Select lists encode the raw key found for the chosen display text, while
                    // other ranges encode the typed text as it stands.
                    var value = this.GetValueFromSelectText(localValue);
                    if (value != null)
                    {
                        var encryptedValue = this.parameterListViewModel.ParameterCoder.EncryptValue(param, value);
                        // A failed encoding leaves newParameterValue null, so nothing is written
                        // to the manager.
                        if (encryptedValue.Success)
                        {
                            newParameterValue = encryptedValue.ResultObject;
                        }
                    }
                }
                else
                {
                    var encryptedValue = this.parameterListViewModel.ParameterCoder.EncryptValue(param, localValue);                    
                    if (encryptedValue.Success)
                    {
                        newParameterValue = encryptedValue.ResultObject;
                    }
                }

                if (newParameterValue != null)
                {
                    this.safetyParameterManager.SetParameterValue(newParameterValue);
                }
            }
        }

        /// <summary>
        /// Returns the key of the first entry in enumeration order whose display text equals the
        /// given text (ordinal comparison), or null when none matches.
        /// </summary>
        private object GetValueFromSelectText(string selectText)
        {
            var selectedValue = default(object);
            foreach (var item in this.selectableValues)
            {
                if (item.Value == selectText)
                {
                    selectedValue = item.Key;
                    break;
                }
            }

            return selectedValue;
        }

        /// <summary>
        /// For select lists the display text is turned into its raw value's ToString before
        /// verification; for example, with 1 mapped to "On", the text "On" is verified as "1". Text
        /// not found in the map is verified as typed. Null or non-string input sets IsValidValue to
        /// false without calling the manager.
        /// </summary>
        private void DoVerifyParameterValue(object obj)
        {
            var valueToVerify = obj as string;

            if (this.selectableValues != null)
            {
                var value = this.GetValueFromSelectText(valueToVerify);
                if (value != null)
                {
                    valueToVerify = value.ToString();
                }
            }

            if (valueToVerify != null)
            {
                this.IsValidValue = this.safetyParameterManager.VerifyParameterValue(this.ParameterValue.Parameter, valueToVerify);
            }
            else
            {
                this.IsValidValue = false;
            }
        }

        /// <summary>
        /// Passes this row to the list view model, which decides how help is shown.
        /// </summary>
        private void DoHelpRequested(object obj)
        {
            this.parameterListViewModel.ShowHelp(this);
        }
    }
}
