/*
 * Holds one edited text value and its place in the description, and validates it on each real
 * change. A new value is normalised, marked dirty and checked: first by the subclass's CheckValue,
 * then by the added validators. The Value change is announced only after that. Loading from the
 * description goes through the same path, then clears the dirty flag.
 */
namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.MotorDescriptionEditor.ViewModel.Validator;

    /// <summary>
    /// An edited text value. A blank value counts as no value; each change is validated at once.
    /// </summary>
    internal class Property : ViewModelBase, IProperty
    {
        /// <summary>
        /// This is called with this property on every IsMandatory read, so the answer can change
        /// while editing. Nothing is cached.
        /// </summary>
        private readonly Func<IProperty, bool> isMandatory;
        private readonly List<IValidator> validators = new List<IValidator>();
        /// <summary>
        /// null stands for no value, and blank text is never stored.
        /// </summary>
        private string value;
        private string errorString;

        public Property(string partitionId, string name, string lxdName, Func<IProperty, bool> isMandatory, IProperty dependency)
        {
            this.PartitionId = partitionId;
            this.Name = name;
            this.LxdName = lxdName;
            this.isMandatory = isMandatory;
            this.Dependency = dependency;
        }

        public string Name { get; }

        public string DisplayName => this.Name;

        public string PartitionId { get; }

        public string LxdName { get; }

        public virtual string Unit => null;

        public IProperty Dependency { get; }

        public PropertyGroup Group { get; set; }

        public bool IsHeader { get; set; }

        public bool IsMandatory => this.isMandatory(this);

        public string ErrorString
        {
            get
            {
                return this.errorString;
            }

            private set
            {
                this.errorString = value;
                this.InvokePropertyChanged("ErrorString");
            }
        }

        public virtual string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // Blank or whitespace text becomes null. Setting "  " while the value is null is
                // therefore no change and raises nothing.
                string newValue = string.IsNullOrWhiteSpace(value) ? null : value;
                if (newValue != this.value)
                {
                    this.value = newValue;
                    // The dirty flag is set before validation and notification, so handlers of
                    // either event already see it.
                    this.IsDirty = true;
                    this.Validate();
                    this.InvokePropertyChanged("Value");
                }
            }
        }

        public virtual object InititalValueFromLXD
        {
            set
            {
                // This uses the Value setter, so the loaded value is validated and announced.
                // IsDirty then ends false, even when the value was unchanged and the user had
                // edited it before.
                this.Value = value?.ToString();
                this.IsDirty = false;
            }
        }

        public void AddValidator(IValidator validator)
        {
            this.validators.Add(validator);
        }

        /// <summary>Sets <see cref="ErrorString"/> to the first rule the value breaks.</summary>
        public override bool Validate(bool notifyError = false)
        {
            // A missing value skips the format check, but the validators still receive null.
            string error = this.value == null ? null : this.CheckValue(this.value);
            foreach (IValidator validator in this.validators)
            {
                // The first error wins. Once one is found, later validators are not called, for
                // example after DecimalProperty refuses "abc".
                error = error ?? validator.Validate(this.DisplayName, this.value);
            }

            // The error is replaced on every call, so a corrected value clears its old error.
            this.ErrorString = error;
            return error == null;
        }

        /// <summary>Returns the error of a value of the wrong form, or null.</summary>
        protected virtual string CheckValue(string text)
        {
            return null;
        }
    }
}
