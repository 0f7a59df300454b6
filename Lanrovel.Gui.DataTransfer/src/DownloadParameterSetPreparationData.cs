/*
 * Gathers the parameter values meant for a device download, keyed by parameter id so that the
 * first value seen for an id is kept and later ones are dropped. Either Initialize overload
 * records the device and feeds values through AddParameterValue. GetParameterValuesForDownload
 * then returns those values, optionally filtered by parameter category.
 */
using System.Collections.Generic;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Gui.DataTransfer
{
    public class DownloadParameterSetPreparationData
    {
        public void Initialize(IDevice device, IParameterFileDataSet parameterFileDataSet)
        {
            Device = device;
            // With exactly five parameter sets, only the set numbered 5 contributes values. With
            // any other count, every set is merged in enumeration order, and earlier sets win on
            // shared ids.
            if (parameterFileDataSet.ParameterSets.Count == 5)
            {
                foreach (var parameterSet in parameterFileDataSet.ParameterSets)
                {
                    if (parameterSet.Number == 5)
                    {
                        foreach (var parameterValue in parameterSet.ParameterValues)
                        {
                            AddParameterValue(parameterValue);
                        }
                    }
                }
            }
            else
            {
                foreach (var parameterSet in parameterFileDataSet.ParameterSets)
                {
                    foreach (var parameterValue in parameterSet.ParameterValues)
                    {
                        AddParameterValue(parameterValue);
                    }
                }
            }
        }

        public void Initialize(IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            Device = device;
            foreach (var parameterValue in parameterValues)
            {
                AddParameterValue(parameterValue);
            }
        }

        public IDevice Device { get; private set; }
        public IEnumerable<IParameterValue> ParameterValues => ParameterValues_.Values;

        readonly Dictionary<ParameterId, IParameterValue> ParameterValues_ = new Dictionary<ParameterId, IParameterValue>();

        /// <summary>
        /// Nothing ever clears the map, so a second Initialize call keeps the earlier values and
        /// only adds ids not yet present.
        /// </summary>
        void AddParameterValue(IParameterValue value)
        {
            var id = value.Parameter.Id;
            if (ParameterValues_.ContainsKey(id))
            {
                return;
            }
            ParameterValues_.Add(id, value);
        }

        /// <summary>
        /// With both flags false, the dictionary's own value view is returned rather than a copy.
        /// With either flag set, a new list is built instead; a value that is both a communication
        /// and a motor parameter is dropped if either flag is true.
        /// </summary>
        internal IEnumerable<IParameterValue> GetParameterValuesForDownload(bool excludePcCommunicationParameters, bool excludeMotorParameters)
        {
            if (!excludePcCommunicationParameters && !excludeMotorParameters)
            {
                return ParameterValues_.Values;
            }
            var downloadParameterValues = new List<IParameterValue>();
            foreach (var parameterValue in ParameterValues_.Values)
            {
                if (excludePcCommunicationParameters && parameterValue.Parameter.Attributes.IsCommunicationParameter())
                {
                    continue;
                }
                if (excludeMotorParameters && parameterValue.Parameter.Attributes.IsMotorParameter())
                {
                    continue;
                }
                downloadParameterValues.Add(parameterValue);
            }
            return downloadParameterValues;
        }
    }
}
