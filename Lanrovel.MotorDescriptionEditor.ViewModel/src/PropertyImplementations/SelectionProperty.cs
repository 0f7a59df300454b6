/*
 * A property whose value comes from picking an entry of its list: choosing an entry copies the
 * entry's ActualValue into the base Value and notifies listeners.
 */
namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    using System;
    using System.Collections.Generic;

    /// <summary>An edited value chosen from a list; its value is the entry's description value.</summary>
    internal class SelectionProperty : Property
    {
        private StringPropertyType selectedPropertyValue;

        public SelectionProperty(string partitionId, string name, string lxdName, Func<IProperty, bool> isMandatory, string defaultValue)
            : base(partitionId, name, lxdName, isMandatory, null)
        {
            // The default value is kept as InititalValueFromLXD, while the base constructor
            // receives null.
            this.InititalValueFromLXD = defaultValue;
        }

        public List<StringPropertyType> SelectionList { get; set; }

        public StringPropertyType SelectedPropertyValue
        {
            get
            {
                return this.selectedPropertyValue;
            }

            set
            {
                this.selectedPropertyValue = value;
                // The value must not be null, since its ActualValue is read.
                this.Value = value.ActualValue;
                this.InvokePropertyChanged("SelectedPropertyValue");
            }
        }
    }
}
