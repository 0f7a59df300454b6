/*
 * A named, read-only set of signal sources that makes itself the Parent of each source it
 * receives. It offers lookup by position, by address and by name. DisplayName falls back to Name
 * while it is null or empty. A new collection starts as reloadable and not preferring symbolic
 * resolving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class SignalSourceCollection : ISignalSourceCollection
    {
        private ReadOnlyCollection<ISignalSource> _signalSources;
        private string _displayName = string.Empty;

        public SignalSourceCollection(string name, IList<ISignalSource> signalSources) 
        {
            Name = name;
            // The wrapper shares the caller's list without copying it, and the setter below sets
            // Parent on each element present at this point.
            SignalSources = new ReadOnlyCollection<ISignalSource>(signalSources);
            IsSymbolicResolvingPreferred = false;
            IsReloadable = true;
        }

        public string Name { get; private set; }

        public string DisplayName
        {
            get
            {
                return string.IsNullOrEmpty(_displayName) ? Name : _displayName; 
            }
            set { _displayName = value; }
        }
        
        ISignalSource ISignalSourceCollection.this[IAddress address]
        {
            // Returns the first source whose address reports equality, or null if there is none. A
            // TypedVariableAddress never equals a plain VariableAddress, because each class
            // requires the exact same runtime type.
            get { return SignalSources.FirstOrDefault(s => s.Address.IsEqual(address)); }
        }


        ISignalSource ISignalSourceCollection.this[int i]
        {
            // An index out of range throws from the underlying collection instead of returning
            // null.
            get { return SignalSources[i]; }
        }

        ISignalSource ISignalSourceCollection.this[string name]
        {
            // Case and surrounding whitespace are ignored, so " motor " finds a source named
            // "MOTOR"; among duplicates, the first match wins.
            get { return SignalSources.FirstOrDefault(s => s.Name.ToUpperInvariant().Trim() == name.ToUpperInvariant().Trim()); }
        }

        public ISignalSourceMenu Menu { get; set; }

        #region IEnumerable<ISignalSource> members

        public IEnumerator<ISignalSource> GetEnumerator()
        {
            return SignalSources.GetEnumerator();
        }

        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private ReadOnlyCollection<ISignalSource> SignalSources
        {
            get { return _signalSources; }
            set
            {
                _signalSources = value;
                foreach(ISignalSource signalSource in _signalSources)
                {
                    // Parent is overwritten, so a source placed in a second collection ends up
                    // pointing at the most recent one.
                    signalSource.Parent = this;
                }
            }
        }

        public bool IsSymbolicResolvingPreferred { get; set; }

        public bool IsReloadable { get; set; }
        
        #endregion
    }
}
