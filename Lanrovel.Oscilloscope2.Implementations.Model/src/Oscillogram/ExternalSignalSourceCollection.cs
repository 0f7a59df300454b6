/*
 * A signal source collection that also records a file name, which starts as an empty string
 * instead of null until a caller sets it.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal class ExternalSignalSourceCollection : SignalSourceCollection, IExternalSignalSourceCollection
    {
        public ExternalSignalSourceCollection(string name, IList<ISignalSource> signalSources) : base(name, signalSources)
        {
            FileName = string.Empty;
        }

        public string FileName { get; set; }
    }
}
