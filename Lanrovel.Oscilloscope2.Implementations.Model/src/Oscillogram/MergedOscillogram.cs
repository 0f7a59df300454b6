/*
 * Builds an oscillogram from channels of other oscillograms and keeps a time position for each
 * source oscillogram. The set of sources is not stored but recomputed from the channels' parent
 * oscillograms each time it is read. Position entries for oscillograms no longer among the sources
 * are pruned on every get and set. While attached to a list, the merge listens for oscillograms
 * leaving that list and clears the referenced channel of every merged channel that came from the
 * removed one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal sealed class MergedOscillogram : OscillogramBase, IMergedOscillogram
    {
        /// <summary>
        /// Positions keyed by source oscillogram; a missing key reads as 0.
        /// </summary>
        private readonly Dictionary<IOscillogram, long> _positions = new Dictionary<IOscillogram, long>();

        public MergedOscillogram(IChannelCollection channels) : base(channels)
        {
            channels.ParentOscillogram = this;
        }

        public override string ToString()
        {
            return "Merge";
        }

        public override IOscillogramList ParentList
        {
            get
            {
                return base.ParentList;
            }
            set
            {
                // Unsubscribes from the old list before switching, so a replaced list no longer
                // calls this handler or holds this merge through its event.
                if (base.ParentList != null)
                {
                    base.ParentList.OscillogramRemoved -= OscillogramRemoved;
                }

                base.ParentList = value;

                if (base.ParentList != null)
                {
                    base.ParentList.OscillogramRemoved += OscillogramRemoved;
                }
            }
        }

        private void OscillogramRemoved(object sender, OscillogramEventArgs args)
        {
            foreach (var channel in Channels.OfType<IMergedChannel>().Where(channel => channel.ParentOscillogram == args.Oscillogram))
            {
                channel.ReferencedChannel = null;
            }
        }

        public ReadOnlyCollection<IOscillogram> MergedOscillograms
        {
            get
            {
                var mergedOscillograms = new List<IOscillogram>();

                // Sources come out in order of first appearance among the channels; channels
                // without a parent are skipped and repeats are added once.
                foreach (var channel in Channels)
                {
                    if (channel.ParentOscillogram != null)
                    {
                        if (mergedOscillograms.Contains(channel.ParentOscillogram) == false)
                        {
                            mergedOscillograms.Add(channel.ParentOscillogram);
                        }
                    }
                }

                return mergedOscillograms.AsReadOnly();
            }
        }

        public long GetPosition(IOscillogram oscillogram)
        {
            // Pruning first means an oscillogram whose channels have all gone reads 0, even if a
            // position was set for it earlier.
            DoGarbageCollection();

            return _positions.ContainsKey(oscillogram) ? _positions[oscillogram] : 0;
        }

        public void SetPosition(IOscillogram oscillogram, long position)
        {
            // Removing before adding lets a repeated call overwrite the position instead of making
            // Add throw on the duplicate key.
            if (_positions.ContainsKey(oscillogram))
            {
                _positions.Remove(oscillogram);
            }

            _positions.Add(oscillogram, position);

            // Pruning after the add drops the new entry right away if that oscillogram supplies no
            // channel to this merge.
            DoGarbageCollection();

            // A single "Position" notification covers changes for every source oscillogram.
            OnPropertyChanged("Position");
        }

        private void DoGarbageCollection()
        {
            var mergedOscillograms = MergedOscillograms;

            var obsoleteOscillograms = (from oscillogram in _positions.Keys where !mergedOscillograms.Contains(oscillogram) select oscillogram).ToList();

            foreach (var oscillogram in obsoleteOscillograms)
            {
                _positions.Remove(oscillogram);
            }
        }
    }
}
