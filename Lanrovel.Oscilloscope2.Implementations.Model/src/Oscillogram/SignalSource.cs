/*
 * Base for signal sources holding the name, number set, address and owning collection; subclasses
 * supply Clone. Only a change of Name raises PropertyChanged, even when the same name is set
 * again, while NumberSet, Address and Parent change without notice.
 */
using System.ComponentModel;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Base of the signal sources: name, number set and address, the collection that holds the
    /// source, and change notification.
    /// </summary>
    internal abstract class SignalSource : ISignalSource
    {
        private string _name;

        protected SignalSource(string name, INumberSet numberSet, IAddress address)
        {
            // Writes the field, not the property, so construction raises no PropertyChanged.
            _name = name;
            NumberSet = numberSet;
            Address = address;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return _name; }
            protected set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public INumberSet NumberSet { get; protected set; }

        public IAddress Address { get; protected set; }

        public ISignalSourceCollection Parent { get; set; }

        public abstract ISignalSource Clone();

        protected void OnPropertyChanged(string propertyName)
        {
            // The ?. reads the event once, so a handler removed between the check and the call
            // can't cause a call on null.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
