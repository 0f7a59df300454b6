/*
 * Wraps another model factory and passes each creation call through to it, changing only two
 * results: oscillograms get a maximum value count of 2048, and signal source collections become
 * non-reloadable and may get a localized display name. BaseFactory must be assigned before any
 * call, since every method dereferences it.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Model;

namespace Lanrovel.Oscilloscope2.Tool.D8400.Model
{
    internal class ModelFactory : IModelFactory
    {
        public IModelFactory BaseFactory { get; set; }

        public IChannelCollection CreateChannelList(IEnumerable<IChannel> channels)
        {
            return BaseFactory.CreateChannelList(channels);
        }

        public IOscillogramList CreateOscillogramList()
        {
            return BaseFactory.CreateOscillogramList();
        }

        public T CreateOscillogram<T>(params object[] args) where T : IOscillogram
        {
            var o = BaseFactory.CreateOscillogram<T>(args);

            // This runs after the base factory builds the oscillogram, so it overrides any limit
            // the base set.
            o.ValueCountMax = 2048;

            return o;
        }

        public T CreateChannel<T>(params object[] args) where T : IChannel
        {
            return BaseFactory.CreateChannel<T>(args);
        }

        public T CreateTrigger<T>() where T : ITrigger
        {
            return BaseFactory.CreateTrigger<T>();
        }

        public T CreateAddress<T>(params object[] args) where T : IAddress
        {
            return BaseFactory.CreateAddress<T>(args);
        }

        public T CreateSignalSourceCollection<T>(params object[] args) where T : ISignalSourceCollection
        {
            var ssc = BaseFactory.CreateSignalSourceCollection<T>(args);

            // This is set before the early returns, so it holds even when args is null or empty.
            ssc.IsReloadable = false;

            if (args == null)
            {
                return ssc;
            }

            if (args.Length == 0)
            {
                return ssc;
            }

            // The as-cast yields null for a non-string, so a non-string, blank or whitespace first
            // argument keeps the base factory's DisplayName.
            string nameResKey = args[0] as string;
            if (!string.IsNullOrWhiteSpace(nameResKey))
            {
                // For args ("Key"), this looks up the resource string named "Key";
                // ResourceManager.GetString returns null for an unknown key, which sets
                // DisplayName to null.
                ssc.DisplayName = Resources.ResourceManager.GetString(nameResKey);
            }

            return ssc;
        }

        public T CreateSignalSource<T>(params object[] args) where T : class, ISignalSource
        {
            return BaseFactory.CreateSignalSource<T>(args);
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<IOscillogramFileReader> GetOscillogramFileReaders(IToolBase toolBase)
        {
            return BaseFactory.GetOscillogramFileReaders(toolBase);
        }

        public IOscillogramFileWriter GetOscillogramFileWriter(IToolBase toolBase)
        {
            return BaseFactory.GetOscillogramFileWriter(toolBase);
        }
    }
}
