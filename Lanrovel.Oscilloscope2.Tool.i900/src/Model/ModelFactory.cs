/*
 * Builds model objects for the i900 tool by forwarding nearly every request to BaseFactory and
 * adjusting a few of the results. Oscillograms get a value count cap, and staged ones get a
 * selectable stage list with DSP active. Requests for online oscillograms are served as staged
 * ones. Signal source collections are made non-reloadable and can take a localized display name.
 * BaseFactory must be set before any create call, because each method dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Tool.i900.Model
{
    class ModelFactory : IModelFactory
    {
        /// <summary>
        ///     Maximum can define in firmware
        /// </summary>
        public uint MaximumValuesCount = 2048;

        #region IModelFactory

        public IModelFactory BaseFactory { get; set; }

        public IChannelCollection CreateChannelList(IEnumerable<IChannel> channels)
        {
            return BaseFactory.CreateChannelList(channels);
        }

        public IOscillogramList CreateOscillogramList()
        {
            return BaseFactory.CreateOscillogramList();
        }

        public T CreateOscillogram<T>(params object[] a) where T : IOscillogram
        {
            T oscillogram;
            if (typeof(T) == typeof(IOnlineOscillogram))
            {
                // The base factory is asked for a staged oscillogram instead, and the cast to T
                // throws InvalidCastException if that object does not implement
                // IOnlineOscillogram.
                oscillogram = (T)(BaseFactory.CreateOscillogram<IStagedOscillogram>(a));
            }
            else
            {
                oscillogram = BaseFactory.CreateOscillogram<T>(a);
            }

            // Oscillograms that are not staged give null here and skip the stage setup.
            var staged = oscillogram as IStagedOscillogram;
            if (staged != null)
            {
                staged.SelectableStages = new Collection<Stage>()
                {
                    Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram.Stage.DSP,
                    Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram.Stage.IOBuffer,
                    Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram.Stage.InputBuffer,
                    Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram.Stage.OutputBuffer,
                };

                staged.ActiveStage = Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram.Stage.DSP;
            }
               
            oscillogram.ValueCountMax = MaximumValuesCount;
            return oscillogram;
        }

        public T CreateChannel<T>(params object[] a) where T : IChannel
        {
            return BaseFactory.CreateChannel<T>(a);
        }

        public T CreateTrigger<T>() where T : ITrigger
        {
            return BaseFactory.CreateTrigger<T>();
        }

        public T CreateAddress<T>(params object[] a) where T : IAddress
        {
            return BaseFactory.CreateAddress<T>(a);
        }

        public T CreateSignalSourceCollection<T>(params object[] a) where T : ISignalSourceCollection
        {
            var result = BaseFactory.CreateSignalSourceCollection<T>(a);
            // Set before the argument checks, so it also applies when the arguments are null or
            // empty.
            result.IsReloadable = false;

            if (a == null) return result;
            if (a.Length == 0) return result;

            // A first argument that is not a string gives null, which leaves the base factory's
            // display name as it was.
            var dname = a[0] as string;
            if (!String.IsNullOrWhiteSpace(dname))
            {
                result.DisplayName = Lanrovel.Oscilloscope2.Tool.i900.Resources.ResourceManager.GetString(dname);
            }

            return result;
        }

        public T CreateSignalSource<T>(params object[] a) where T : class, ISignalSource
        {
            return BaseFactory.CreateSignalSource<T>(a);
        }

        public ReadOnlyCollection<IOscillogramFileReader> GetOscillogramFileReaders(IToolBase toolBase)
        {
            return BaseFactory.GetOscillogramFileReaders(toolBase);
        }

        public IOscillogramFileWriter GetOscillogramFileWriter(IToolBase toolBase)
        {
            return BaseFactory.GetOscillogramFileWriter(toolBase);
        }

        #endregion
    }
}
