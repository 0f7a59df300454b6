/*
 * Creates the model objects: channel lists, oscillogram lists, oscillograms, channels, triggers,
 * addresses and signal source collections. The generic argument picks the concrete type, and
 * constructor-like arguments are passed as object arrays. BaseFactory is a settable link to
 * another IModelFactory. The factory also returns the oscillogram file readers and the writer for
 * a given tool.
 */
using System;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using System.Collections.ObjectModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model
{
    public interface IModelFactory
    {
        IModelFactory BaseFactory { get; set; }

        IChannelCollection CreateChannelList(IEnumerable<IChannel> channels);

        IOscillogramList CreateOscillogramList();

        T CreateOscillogram<T>(params Object[] args) where T : IOscillogram;

        T CreateChannel<T>(params Object[] args) where T : IChannel;

        T CreateTrigger<T>() where T : ITrigger;

        T CreateAddress<T>(params Object[] args) where T : IAddress;

        T CreateSignalSourceCollection<T>(params Object[] args) where T : ISignalSourceCollection;

        /// <summary>
        /// Only this method adds the class constraint, so T cannot be a value type here.
        /// </summary>
        T CreateSignalSource<T>(params Object[] args) where T : class, ISignalSource;

        ReadOnlyCollection<IOscillogramFileReader> GetOscillogramFileReaders(IToolBase toolBase);

        IOscillogramFileWriter GetOscillogramFileWriter(IToolBase toolBase);
    }
}
