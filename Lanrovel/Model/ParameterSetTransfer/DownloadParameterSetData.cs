/*
 * Collects the values of one parameter file data set into three maps keyed by parameter id: valid
 * values, invalid values, and the text of values whose parameter is unknown. The constructor fills
 * the maps once, and afterwards they are only read. The first value seen for an id wins. Only
 * repeated valid values are flagged through HasDuplicates; repeats among invalid and unknown
 * values are dropped silently.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterFileManager;

namespace Lanrovel.Model.ParameterSetTransfer
{
    /// <summary>
    /// The values of a parameter file evaluated for a device, as a parameter-set download sends them: a GDC file's
    /// fifth set, else all its sets; a parameter given twice is sent once. Used by the download dialogs (041), the
    /// drive server (194) and the application loader (022).
    /// </summary>
    public class DownloadParameterSetData
    {
        /// <summary>
        /// Set by AddParameterValue when a valid value's id is already present; it stays false
        /// otherwise.
        /// </summary>
        private bool hasDuplicates;

        private readonly Dictionary<ParameterId, IParameterValue> parameterValues = new Dictionary<ParameterId, IParameterValue>();

        private readonly Dictionary<ParameterId, IParameterValue> invalidParameterValues = new Dictionary<ParameterId, IParameterValue>();

        private readonly Dictionary<ParameterId, string> unknownParameterValues = new Dictionary<ParameterId, string>();

        public DownloadParameterSetData(IParameterFileDataSet dataSet)
        {
            this.DataSet = dataSet;

            // Exactly five sets select the set numbered 5 alone, and if none of the five is
            // numbered 5, all three maps stay empty. Any other count, including zero, merges all
            // sets in their enumeration order.
            if (dataSet.ParameterSets.Count == 5)
            {
                // in case of gdc we need only the data of parameter set 5
                foreach (IParameterSetValues parameterSet in this.DataSet.ParameterSets)
                {
                    if (parameterSet.Number == 5)
                    {
                        foreach (IParameterValue value in parameterSet.ParameterValues)
                        {
                            this.AddParameterValue(value);
                        }
                        foreach (IParameterValue value in parameterSet.InvalidParameterValues)
                        {
                            this.AddInvalidParameterValue(value);
                        }
                        foreach (var keyValue in parameterSet.UnknownParameterValues)
                        {
                            // Unknown values are kept as their ToString text, not as the original
                            // objects.
                            this.AddUnknownParameterValue(keyValue.Key, keyValue.Value.ToString());
                        }
                    }
                }
            }
            else
            {
                // loop through all parameter sets
                foreach (IParameterSetValues parameterSet in this.DataSet.ParameterSets)
                {
                    foreach (IParameterValue value in parameterSet.ParameterValues)
                    {
                        this.AddParameterValue(value);
                    }
                    foreach (IParameterValue value in parameterSet.InvalidParameterValues)
                    {
                        this.AddInvalidParameterValue(value);
                    }
                    foreach (var keyValue in parameterSet.UnknownParameterValues)
                    {
                        this.AddUnknownParameterValue(keyValue.Key, keyValue.Value.ToString());
                    }
                }
            }
        }

        public IParameterFileDataSet DataSet { get; private set; }

        public IDevice Device
        {
            get
            {
                return this.DataSet.Device;
            }
        }

        /// <summary>
        /// The enumeration order of Dictionary values is not specified, so callers should not rely
        /// on it matching the file order.
        /// </summary>
        public IEnumerable<IParameterValue> ParameterValues
        {
            get
            {
                return parameterValues.Values;
            }
        }

        private void AddParameterValue(IParameterValue value)
        {
            ParameterId id = value.Parameter.Id;
            // The later value is discarded rather than replacing the stored one, so the earliest
            // set's value is the one sent.
            if (parameterValues.ContainsKey(id))
            {
                this.hasDuplicates = true;
                return;
            }

            parameterValues.Add(id, value);
        }

        public bool HasDuplicates
        {
            get
            {
                return this.hasDuplicates;
            }
        }

        public IEnumerable<IParameterValue> InvalidParameterValues
        {
            get
            {
                return invalidParameterValues.Values;
            }
        }

        private void AddInvalidParameterValue(IParameterValue value)
        {
            ParameterId id = value.Parameter.Id;
            // Duplicates here are ignored without setting hasDuplicates.
            if (invalidParameterValues.ContainsKey(id))
            {
                return;
            }

            invalidParameterValues.Add(id, value);
        }

        public bool HasInvalidParameterValues
        {
            get
            {
                return this.invalidParameterValues.Count > 0;
            }
        }

        public IDictionary<ParameterId, string> UnknownParameterValues
        {
            get
            {
                // Returns the internal dictionary itself, so a caller that changes it also changes
                // this object's contents and HasUnknownParameterValues.
                return unknownParameterValues;
            }
        }

        private void AddUnknownParameterValue(ParameterId id, string value)
        {
            if (unknownParameterValues.ContainsKey(id))
            {
                return;
            }

            unknownParameterValues.Add(id, value);
        }

        public bool HasUnknownParameterValues
        {
            get
            {
                return this.unknownParameterValues.Count > 0;
            }
        }
    }
}
