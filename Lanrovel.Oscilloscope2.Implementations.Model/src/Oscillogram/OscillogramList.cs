/*
 * Holds oscillograms in adding order plus a selected one, and raises an event for each add,
 * removal and selection. Add appends, sets the oscillogram's ParentList to this list and then
 * raises OscillogramAdded. Remove undoes that, and when the removed oscillogram was selected it
 * moves the selection to the first one left. Clear is Remove applied to every item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// The oscillograms a tool holds (the online recording, loaded and merged ones) and the one
    /// selected.
    /// </summary>
    internal class OscillogramList : IOscillogramList
    {
        private readonly List<IOscillogram> _oscillograms = new List<IOscillogram>();
        private IOscillogram _selectedOscillogram;

        public event EventHandler<OscillogramEventArgs> OscillogramAdded;

        public event EventHandler<OscillogramEventArgs> OscillogramRemoved;

        public event EventHandler<OscillogramEventArgs> OscillogramSelected;

        public IOscillogram SelectedOscillogram
        {
            get { return _selectedOscillogram; }
            set
            {
                _selectedOscillogram = value;
                // Raised on every set, also when the same oscillogram or null is set again.
                OscillogramSelected?.Invoke(this, new OscillogramEventArgs(value));
            }
        }

        public ReadOnlyCollection<IOscillogram> Oscillograms
        {
            get { return _oscillograms.AsReadOnly(); }
        }

        public void Add(IOscillogram oscillogram)
        {
            _oscillograms.Add(oscillogram);
            oscillogram.ParentList = this;
            OscillogramAdded?.Invoke(this, new OscillogramEventArgs(oscillogram));
        }

        public T Find<T>() where T : IOscillogram
        {
            // First match in adding order, or default(T) when no held oscillogram is a T.
            return _oscillograms.OfType<T>().FirstOrDefault();
        }

        public void Remove(IOscillogram oscillogram)
        {
            // An oscillogram not in the list is ignored: the selection stays, no event is raised
            // and its ParentList is left as it is.
            if (!_oscillograms.Remove(oscillogram))
            {
                return;
            }
            if (SelectedOscillogram == oscillogram)
            {
                // Null when the list is now empty; this raises OscillogramSelected before
                // OscillogramRemoved.
                SelectedOscillogram = _oscillograms.FirstOrDefault();
            }
            OscillogramRemoved?.Invoke(this, new OscillogramEventArgs(oscillogram));
            // Cleared only after OscillogramRemoved, so handlers still see the old ParentList.
            oscillogram.ParentList = null;
        }

        public void Clear()
        {
            foreach (var oscillogram in _oscillograms.ToList())
            {
                Remove(oscillogram);
            }
        }
    }
}
