/*
 * Event data naming which Property changed, with an optional value and a data set that can be
 * attached after construction.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    public class PropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both constructors assign property, so this initializer is always overwritten.
        /// </summary>
        private Property property = Lanrovel.Datalogger.Contracts.Model.Property.SampleRate;
        private object value;
        private IDataSet dataSet;

        #region Properties

        /// <summary>
        /// Chains to the two-argument constructor with a null value.
        /// </summary>
        public PropertyChangedEventArgs(Property property)
            : this(property, null)
        {
        }

        public PropertyChangedEventArgs(Property property, object value)
        {
            this.property = property;
            this.value = value;
        }

        public Property Property
        {
            get
            {
                return this.property;
            }
        }

        public object Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// The only member with a setter, so the data set is null until a caller assigns one.
        /// </summary>
        public IDataSet DataSet
        {
            get
            {
                return this.dataSet;
            }

            set
            {
                this.dataSet = value;
            }
        }

        #endregion
    }
}
