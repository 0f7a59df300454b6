/*
 * Works out which device parameters are assigned to a given digital or analog input, so an I/O
 * terminal dialog can show those assignments. The constructor sets up fixed lists of parameter
 * addresses and reads their current values once into a cache, and Refresh reads them again.
 * GetConnection matches the cached values against the input's number and, for digital inputs,
 * against its touch-probe codes too. It packs the matching display names into a ConnectionResult.
 * Di_Drain reads the touch-probe parameters from the device on every call instead of using the
 * cache.
 */
using System.Collections.Generic;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals
{
    #region Public Classes

    public class ConnectionHelper
    {
        #region Public Enums

        /// <summary>
        /// Touch-probe codes as stored in the touch-probe parameters: the tens digit is the input
        /// number minus one and the units digit the trigger (1 positive edge, 2 negative edge, 3
        /// any edge, 4 zero pulse), so DigIn3NegEdge is 10*2+2 = 22. None is 0 and matches no
        /// input.
        /// </summary>
        public enum DigitalInTouchProbe
        {
            DigIn1PosEdge = 1,
            DigIn1NegEdge = 2,
            DigIn1AnyEdge = 3,
            DigIn1ZeroPulse = 4,
            DigIn2PosEdge = 11,
            DigIn2NegEdge = 12,
            DigIn2AnyEdge = 13,
            DigIn2ZeroPulse = 14,
            DigIn3PosEdge = 21,
            DigIn3NegEdge = 22,
            DigIn3AnyEdge = 23,
            DigIn3ZeroPulse = 24,
            DigIn4PosEdge = 31,
            DigIn4NegEdge = 32,
            DigIn4AnyEdge = 33,
            DigIn4ZeroPulse = 34,
            None = 0,
        }

        #endregion Public Enums

        #region Public Methods

        /// <summary>
        /// Returns false when any touch-probe parameter currently holds an edge code of input x,
        /// true otherwise. For x = 2 the range is 11 to 13, DigIn2PosEdge through DigIn2AnyEdge;
        /// the zero-pulse code 14 is outside it and does not count. Parameters that are missing or
        /// read without a value are skipped and leave the result true.
        /// </summary>
        public bool Di_Drain(int x)
        {
            bool newValue = true;
            int startValue = 10 * (x-1) + 1;
            int endValue = startValue + 2;
            foreach (IndexId item in ParameterDigInTouchProbe)
            {
                // Each parameter is read straight from the device, so the result reflects the
                // current value even if Refresh has not been called, and the cache is not touched.
                IParameter parameter = ParameterManager.GetParameter(Device, item);
                if (parameter != null)
                {
                    var readResult = ParameterManager.Read(parameter);
                    if (readResult.ParameterValue != null)
                    {
                        object value = readResult.ParameterValue.DeviceValue;
                        int valueInt = System.Convert.ToInt32(value);
                        if (valueInt >= startValue && valueInt <=endValue)
                        {
                            newValue = false;
                        }
                    }
                }
            }
            return newValue;
        }

        #endregion Public Methods

        #region Public Constructors

        /// <summary>
        /// The address lists and ParameterManager are set only when SystemManager is initialized;
        /// otherwise only Device and the empty cache exist.
        /// </summary>
        public ConnectionHelper(IDevice device)
        {
            Device = device;
            parametervaluesList = new Dictionary<IndexId, IParameterValue>();

            if (SystemManager.IsInitialized)
            {
                ParameterManager = SystemManager.GetService<IParameterManager>();
                // Addresses whose value may equal a digital input's number; a parameter is listed
                // as a connection of that input when it does.
                ParameterDigIn = new List<IndexId>
                {
                    new IndexId(20512, 2),
                    new IndexId(20512, 4),
                    new IndexId(20512, 5),
                    new IndexId(20512, 6),
                    new IndexId(20512, 7),
                    new IndexId(20512, 8),
                    new IndexId(20512, 10),
                };
                // Addresses whose value is a touch-probe code from DigitalInTouchProbe.
                ParameterDigInTouchProbe = new List<IndexId>
                {
                    new IndexId(20512, 11),
                    new IndexId(20490, 80),
                };
                // The same address as the first DigIn entry; ReadParameter reads it only once.
                ParameterAnalogIn = new List<IndexId>
                {
                    new IndexId(20512, 2)
                };

                // Fills the cache at once so GetConnection gives results without a prior Refresh.
                ReadParameter();
            }
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Builds the connection list for one digital input from the cache and does not read the
        /// device. Digital-input matches come first in the list, touch-probe matches after.
        /// </summary>
        public ConnectionResult GetConnection(DigitalIn digitalIn)
        {
            ConnectionResult result = new ConnectionResult();
            List<string> list = new List<string>();

            // The enum value of digitalIn is compared with each parameter's integer value, so both
            // must use the same numbering.
            int digitalValue = (int)digitalIn;
            // compare each parameter of the parameter of DigIn with wanted value
            foreach (IndexId item in ParameterDigIn)
            {
                // only if a value exists
                if (parametervaluesList.ContainsKey(item))
                {
                    // Values are converted with the invariant culture; addresses absent from the
                    // cache, never read or read with an error, are skipped.
                    int value = System.Convert.ToInt32(parametervaluesList[item].Value, CultureInfo.InvariantCulture);
                    if (digitalValue == value)
                    {
                        list.Add(Defines.GetParameterDisplayNameAfterColon(Device, item));
                    }
                }
            }

            // get the constants of the touchprobe of the wanted digtital input
            List<DigitalInTouchProbe> touchProbes = new List<DigitalInTouchProbe>();
            // Inputs other than DigIn1 to DigIn4 add no codes, leaving only the matches from the
            // first pass.
            switch (digitalIn)
            {
                case DigitalIn.DigIn1:
                    touchProbes.Add(DigitalInTouchProbe.DigIn1PosEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn1NegEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn1AnyEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn1ZeroPulse);
                    break;
                case DigitalIn.DigIn2:
                    touchProbes.Add(DigitalInTouchProbe.DigIn2PosEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn2NegEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn2AnyEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn2ZeroPulse);
                    break;
                case DigitalIn.DigIn3:
                    touchProbes.Add(DigitalInTouchProbe.DigIn3PosEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn3NegEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn3AnyEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn3ZeroPulse);
                    break;
                case DigitalIn.DigIn4:
                    touchProbes.Add(DigitalInTouchProbe.DigIn4PosEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn4NegEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn4AnyEdge);
                    touchProbes.Add(DigitalInTouchProbe.DigIn4ZeroPulse);
                    break;
            }

            // compare each touch probe with wanted value
            foreach (DigitalInTouchProbe digitalInTouchProbe in touchProbes)
            {
                // cast to value
                int touchProbeValue = (int)digitalInTouchProbe;

                // compare each parameter of the parameter of DigIn with wanted value
                foreach (IndexId item in ParameterDigInTouchProbe)
                {
                    // only if a value exists
                    if (parametervaluesList.ContainsKey(item))
                    {
                        int value = System.Convert.ToInt32(parametervaluesList[item].Value, CultureInfo.InvariantCulture);
                        // A touch-probe parameter set to 12 matches DigIn2 (negative edge) and is
                        // listed once, since it can equal only one of the four codes.
                        if (touchProbeValue == value)
                        {
                            list.Add(Defines.GetParameterDisplayNameAfterColon(Device, item));
                        }
                    }
                }
            }

            result.Connections = list;
            // With one match Text is that name; with several, Text is the first name plus ", ..."
            // and ShowDialog tells the caller to offer the full list; with none, Text is empty.
            // Connections always holds the full list, empty when nothing matched.
            if (list.Count > 0)
            {
                if (list.Count > 1)
                {
                    result.ShowDialog = true;
                    result.Text = string.Format(CultureInfo.InvariantCulture, "{0}, ...", list[0]);
                }
                else
                {
                    result.ShowDialog = false;
                    result.Text = list[0];
                }
            }
            else
            {
                result.Text = string.Empty;
                result.ShowDialog = false;
            }

            return result;
        }

        /// <summary>
        /// Works like the digital overload, but only the analog-input addresses are checked and
        /// there are no touch-probe codes.
        /// </summary>
        public ConnectionResult GetConnection(AnalogIn analogIn)
        {
            ConnectionResult result = new ConnectionResult();
            List<string> list = new List<string>();

            int analogValue = (int)analogIn;
            // compare each parameter of the parameter of DigIn with wanted value
            foreach (IndexId item in ParameterAnalogIn)
            {
                // only if a value exists
                if (parametervaluesList.ContainsKey(item))
                {
                    int value = System.Convert.ToInt32(parametervaluesList[item].Value, CultureInfo.InvariantCulture);
                    if (analogValue == value)
                    {
                        list.Add(Defines.GetParameterDisplayNameAfterColon(Device, item));
                    }
                }
            }

            result.Connections = list;
            if (list.Count > 0)
            {
                if (list.Count > 1)
                {
                    result.ShowDialog = true;
                    result.Text = string.Format(CultureInfo.InvariantCulture, "{0}, ...", list[0]);
                }
                else
                {
                    result.ShowDialog = false;
                    result.Text = list[0];
                }
            }
            else
            {
                result.Text = string.Empty;
                result.ShowDialog = false;
            }

            return result;
        }

        /// <summary>
        /// Reads all addresses into the cache again; a value whose read fails keeps its previous
        /// cached entry instead of being removed.
        /// </summary>
        public void Refresh()
        {
            ReadParameter();
        }

        #endregion Public Methods

        #region Private Properties

        private IList<IndexId> ParameterDigIn { get; set; }
        private IList<IndexId> ParameterDigInTouchProbe { get; set; }
        private IList<IndexId> ParameterAnalogIn { get; set; }
        private IParameterManager ParameterManager { get; set; }
        private IDevice Device { get; set; }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Collects each distinct parameter from the three address lists, reads them in one batch
        /// call and stores each successful, non-null value under its index and subindex.
        /// </summary>
        private void ReadParameter()
        {
            // first make a list an remove doublicate
            List<IParameter> listRead = new List<IParameter>();
            foreach (IndexId item in ParameterDigIn)
            {
                IParameter parameter = ParameterManager.GetParameter(Device, item);
                if (parameter != null)
                {
                    // Removing duplicates matters because 20512/2 appears in both the digital and
                    // the analog list.
                    if (!listRead.Contains(parameter))
                    {
                        listRead.Add(parameter);
                    }
                }
            }
            foreach (IndexId item in ParameterDigInTouchProbe)
            {
                IParameter parameter = ParameterManager.GetParameter(Device, item);
                if (parameter != null)
                {
                    if (!listRead.Contains(parameter))
                    {
                        listRead.Add(parameter);
                    }
                }
            }
            foreach (IndexId item in ParameterAnalogIn)
            {
                IParameter parameter = ParameterManager.GetParameter(Device, item);
                if (parameter != null)
                {
                    if (!listRead.Contains(parameter))
                    {
                        listRead.Add(parameter);
                    }
                }
            }

            // now read
            foreach (IParameterResult item in ParameterManager.Read(listRead))
            {
                if (!item.HasError)
                {
                    if (item.ParameterValue != null)
                    {
                        // The cache key is rebuilt from the parameter's own Index and SubIndex,
                        // and GetConnection later looks it up with the addresses from the lists.
                        IIndexParameter param = (IIndexParameter)item.Parameter;
                        parametervaluesList[new IndexId(param.Index, param.SubIndex)] = item.ParameterValue;
                    }
                }
            }
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Cache of the last successfully read values, written by ReadParameter and read by both
        /// GetConnection overloads.
        /// </summary>
        private Dictionary<IndexId, IParameterValue> parametervaluesList;

        #endregion Private Fields
    }

    #endregion Public Classes
}
