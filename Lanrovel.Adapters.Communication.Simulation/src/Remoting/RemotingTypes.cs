/*
 * Exposes the simulated devices of a CommunicationAdapterSimulation through a WCF named-pipe
 * service, so another process can list devices, read and write stored parameter values, and add or
 * remove read and write handlers at run time. ParameterInfo carries a value across the wire as a
 * TypeCode plus raw bytes: SetValue and ParseValue encode, and GetValue decodes. Server.Initialize
 * must run first, because it stores the adapter in a static property and opens the host. Every
 * service call then looks up its device by id string through that adapter, and does nothing or
 * returns an empty result for an unknown id.
 */
using Lanrovel.Adapters.Communication.Simulation.ReadHandlers;
using Lanrovel.Adapters.Communication.Simulation.WriteHandlers;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace Lanrovel.Adapters.Communication.Simulation.Remoting
{
    /// <summary>
    /// Wire form of one parameter value. ParameterId is the id string, DataType says how ValueBytes
    /// decode, and ValueBytes holds the encoded value (null when DataType is Empty).
    /// </summary>
    [DataContract]
    public class ParameterInfo
    {
        [DataMember]
        public string ParameterId { get; set; }

        [DataMember]
        public TypeCode DataType { get; set; }

        [DataMember]
        public byte[] ValueBytes { get; set; }

        /// <summary>
        /// Derives DataType from the value's runtime type and encodes the value with BitConverter,
        /// which uses the host's byte order; for example, (ushort)513 becomes UInt16 with bytes 01
        /// 02 on a little-endian machine. Strings become UTF-8 and a DateTime its 64-bit ToBinary
        /// form. Any other type, such as char or decimal, throws NotImplementedException.
        /// </summary>
        public void SetValue(object value)
        {
            if (value == null)
            {
                DataType = TypeCode.Empty;
                ValueBytes = null;
            }
            else
            {
                DataType = Type.GetTypeCode(value.GetType());

                if (DataType == TypeCode.Boolean)
                {
                    ValueBytes = BitConverter.GetBytes((bool)value);
                }
                else if (DataType == TypeCode.Byte)
                {
                    ValueBytes = BitConverter.GetBytes((byte)value);
                }
                else if (DataType == TypeCode.SByte)
                {
                    ValueBytes = BitConverter.GetBytes((sbyte)value);
                }
                else if (DataType == TypeCode.Int16)
                {
                    ValueBytes = BitConverter.GetBytes((short)value);
                }
                else if (DataType == TypeCode.UInt16)
                {
                    ValueBytes = BitConverter.GetBytes((ushort)value);
                }
                else if (DataType == TypeCode.Int32)
                {
                    ValueBytes = BitConverter.GetBytes((int)value);
                }
                else if (DataType == TypeCode.UInt32)
                {
                    ValueBytes = BitConverter.GetBytes((uint)value);
                }
                else if (DataType == TypeCode.Int64)
                {
                    ValueBytes = BitConverter.GetBytes((long)value);
                }
                else if (DataType == TypeCode.UInt64)
                {
                    ValueBytes = BitConverter.GetBytes((ulong)value);
                }
                else if (DataType == TypeCode.Single)
                {
                    ValueBytes = BitConverter.GetBytes((float)value);
                }
                else if (DataType == TypeCode.Double)
                {
                    ValueBytes = BitConverter.GetBytes((double)value);
                }
                else if (DataType == TypeCode.DateTime)
                {
                    // ToBinary keeps the DateTime's Kind, which FromBinary in GetValue restores.
                    ValueBytes = BitConverter.GetBytes(((DateTime)value).ToBinary());
                }
                else if (value is string)
                {
                    ValueBytes = System.Text.Encoding.UTF8.GetBytes((string)value);
                }
                else if (value is byte[])
                {
                    // Raw byte arrays travel unencoded under TypeCode.Object, and GetValue returns
                    // them as the array itself.
                    DataType = TypeCode.Object;
                    ValueBytes = (byte[])value;
                }
                else
                {
                    throw new NotImplementedException("DataType not implemented!");
                }
            }
        }

        /// <summary>
        /// Parses text according to the DataType already set, so the caller must set DataType
        /// first. The parsed value then goes through SetValue, which re-derives the same DataType
        /// and fills ValueBytes. Parsing uses the current culture. Object (byte[]) has no text form
        /// here and throws NotImplementedException, as do other codes.
        /// </summary>
        public void ParseValue(string text)
        {
            if (DataType == TypeCode.Empty)
            { 
                this.SetValue(null); 
            }
            else if (DataType == TypeCode.Boolean)
            {
                this.SetValue(Boolean.Parse(text));
            }
            else if (DataType == TypeCode.Byte)
            {
                this.SetValue(Byte.Parse(text));
            }
            else if (DataType == TypeCode.SByte)
            {
                this.SetValue(SByte.Parse(text));
            }
            else if (DataType == TypeCode.Int16)
            {
                this.SetValue(Int16.Parse(text));
            }
            else if (DataType == TypeCode.UInt16)
            {
                this.SetValue(UInt16.Parse(text));
            }
            else if (DataType == TypeCode.Int32)
            {
                this.SetValue(Int32.Parse(text));
            }
            else if (DataType == TypeCode.UInt32)
            {
                this.SetValue(UInt32.Parse(text));
            }
            else if (DataType == TypeCode.Int64)
            {
                this.SetValue(Int64.Parse(text));
            }
            else if (DataType == TypeCode.UInt64)
            {
                this.SetValue(UInt64.Parse(text));
            }
            else if (DataType == TypeCode.Single)
            {
                this.SetValue(Single.Parse(text));
            }
            else if (DataType == TypeCode.Double)
            {
                this.SetValue(Double.Parse(text));
            }
            else if (DataType == TypeCode.DateTime)
            {
                this.SetValue(DateTime.Parse(text));
            }
            else if (DataType == TypeCode.String)
            {
                this.SetValue(text);
            }
            else
            {
                throw new NotImplementedException("DataType not implemented!");
            }
        }

        /// <summary>
        /// Reverses SetValue by DataType. Decoding expects ValueBytes written on a machine with the
        /// same byte order, and throws for a code SetValue never produces, such as Char or Decimal.
        /// </summary>
        public object GetValue()
        {
            if (DataType == TypeCode.Empty)
            {
                return null;
            }
            else if (DataType == TypeCode.Boolean)
            {
                return BitConverter.ToBoolean(ValueBytes, 0);
            }
            else if (DataType == TypeCode.Byte)
            {
                // Byte and SByte take only the first byte.
                return ValueBytes[0];
            }
            else if (DataType == TypeCode.SByte)
            {
                return (SByte)ValueBytes[0];
            }
            else if (DataType == TypeCode.Int16)
            {
                return BitConverter.ToInt16(ValueBytes, 0);
            }
            else if (DataType == TypeCode.UInt16)
            {
                return BitConverter.ToUInt16(ValueBytes, 0);
            }
            else if (DataType == TypeCode.Int32)
            {
                return BitConverter.ToInt32(ValueBytes, 0);
            }
            else if (DataType == TypeCode.UInt32)
            {
                return BitConverter.ToUInt32(ValueBytes, 0);
            }
            else if (DataType == TypeCode.Int64)
            {
                return BitConverter.ToInt64(ValueBytes, 0);
            }
            else if (DataType == TypeCode.UInt64)
            {
                return BitConverter.ToUInt64(ValueBytes, 0);
            }
            else if (DataType == TypeCode.Single)
            {
                return BitConverter.ToSingle(ValueBytes, 0);
            }
            else if (DataType == TypeCode.Double)
            {
                return BitConverter.ToDouble(ValueBytes, 0);
            }
            else if (DataType == TypeCode.DateTime)
            {
                return DateTime.FromBinary(BitConverter.ToInt64(ValueBytes, 0));
            }
            else if (DataType == TypeCode.String)
            {
                return System.Text.Encoding.UTF8.GetString(ValueBytes);
            }
            else if (DataType == TypeCode.Object)
            {
                return ValueBytes;
            }
            else
            {
                throw new NotImplementedException("DataType not implemented!");
            }
        }

        public string GetValueString()
        {
            return GetValueString(GetValue());
        }

        /// <summary>
        /// Formats a value for display: null as "(null)", and a byte array as space-prefixed hex
        /// pairs, so {0x0A, 0xFF} gives " 0A FF". Anything else goes through its own ToString.
        /// </summary>
        public static string GetValueString(object value)
        {
            if (value == null)
            {
                return "(null)";
            }
            else if (value is byte[] b)
            {
                string result = "";

                foreach (byte v in b)
                {
                    result = result + string.Format(" {0:X2}", v);
                }

                return result;
            }
            else
            {
                return value.ToString();
            }
        }
    }

    /// <summary>
    /// WCF contract for the simulation service. Devices are named by the id string that
    /// CommunicationAdapterSimulation.GetDevice takes, and handler indices are positions in the
    /// lists returned by GetReadHandler and GetWriteHandler.
    /// </summary>
    [ServiceContract]
    public interface ISimulationServer
    {
        [OperationContract]
        DeviceInfo[] GetDevices();

        [OperationContract]
        ParameterInfo[] GetAllParameters(string deviceId);

        [OperationContract]
        ParameterInfo GetParameter(string deviceId, string parameterId);

        [OperationContract]
        void SetParameterValues(string deviceId, ParameterInfo[] parameterInformation);

        [OperationContract]
        string[] GetReadHandler(string deviceId);

        [OperationContract]
        void RegisterReadHandler(string deviceId, string xml);

        [OperationContract]
        void UnregisterReadHandler(string deviceId, int index);

        [OperationContract]
        string[] GetWriteHandler(string deviceId);

        [OperationContract]
        void RegisterWriteHandler(string deviceId, string xml);

        [OperationContract]
        void UnregisterWriteHandler(string deviceId, int index);
    }

    /// <summary>
    /// Service implementation. WCF creates its instances from the type given to ServiceHost, so
    /// shared state lives in static members seen by every instance.
    /// </summary>
    public class Server : MarshalByRefObject, ISimulationServer
    {
        private static ServiceHost host;

        /// <summary>
        /// Must be called before any client call. It records the adapter that every operation
        /// reads, then opens a named-pipe endpoint under the host's base address.
        /// </summary>
        public static void Initialize(CommunicationAdapterSimulation communicationAdapter)
        {
            CommunicationAdapter = communicationAdapter;

            host = new ServiceHost(typeof(Server), new Uri("net.pipe://localhost"));
            host.AddServiceEndpoint(typeof(ISimulationServer), new NetNamedPipeBinding(), "LanrovelSimulationServer");
            host.Open();
        }

        /// <summary>
        /// Closes the host once; later calls find it null and do nothing, and Initialize can open
        /// it again.
        /// </summary>
        public static void Close()
        {
            if (host != null)
            {
                host.Close();
                host = null;
            }
        }

        private static CommunicationAdapterSimulation CommunicationAdapter { get; set; }

        /// <summary>
        /// Returns one entry per adapter device at the same position. A null device, or one without
        /// an LxdDevice, leaves a null entry, so callers must expect nulls in the array.
        /// </summary>
        public DeviceInfo[] GetDevices()
        {
            DeviceInfo[] deviceInfos = new DeviceInfo[CommunicationAdapter.Devices.Count];

            for (int i = 0; i < deviceInfos.Length; i++)
            {
                SimulatedDevice device = CommunicationAdapter.Devices[i];

                if (device != null)
                {
                    var lxdDevice = device.LxdDevice;

                    if (lxdDevice != null)
                    {
                        deviceInfos[i] = new DeviceInfo()
                        {
                            DeviceId = device.Id,
                            PdbId = lxdDevice.EnclosingLXD.DescriptionInformation.PDBID,
                            LxdFileName = lxdDevice.EnclosingLXD.FileName,
                            ProductName = lxdDevice.Identity.ProductName,
                            ProductRevision = lxdDevice.Identity.ProductRevision,
                            EncodedType = lxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType,
                            Version = lxdDevice.Identity.LanrovelSoftwareIdentification.Version
                        };
                    }
                }
            }

            return deviceInfos;
        }

        /// <summary>
        /// Lists every stored parameter value of the device, each encoded through SetValue. An
        /// unknown device gives an empty array. A stored value of a type SetValue cannot encode
        /// makes the whole call throw.
        /// </summary>
        public ParameterInfo[] GetAllParameters(string deviceId)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return new ParameterInfo[] { };
            }

            var parameterValues = device.StoredParameterValues;
            var parameterInfos = new ParameterInfo[parameterValues.Count];

            // i tracks the array slot, because the foreach runs over the stored-value collection
            // whose count sized the array.
            int i = 0;

            foreach (var parameter in parameterValues)
            {
                var parameterInfo = new ParameterInfo()
                {
                    ParameterId = parameter.Key.IdString
                };

                parameterInfo.SetValue(parameter.Value);

                parameterInfos[i] = parameterInfo;

                i++;
            }

            return parameterInfos;
        }

        /// <summary>
        /// Unlike the array operations, an unknown device yields null here. The id string is parsed
        /// and the value comes from device.GetParameterValue; the reply carries the parsed id's
        /// IdString.
        /// </summary>
        public ParameterInfo GetParameter(string deviceId, string parameterId)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return null;
            }

            var id = Model.Parameter.ParameterId.FromIdString(parameterId);
            object value = device.GetParameterValue(id);

            var parameterInfo = new ParameterInfo()
            {
                ParameterId = id.IdString
            };

            parameterInfo.SetValue(value);

            return parameterInfo;
        }

        /// <summary>
        /// Writes each entry in array order, and ignores an unknown device silently. If parsing an
        /// id or decoding a value throws, entries before it stay written.
        /// </summary>
        public void SetParameterValues(string deviceId, ParameterInfo[] parameterInformation)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return;
            }

            foreach (var parameterInfo in parameterInformation)
            {
                var id = Model.Parameter.ParameterId.FromIdString(parameterInfo.ParameterId);
                device.SetParameterValue(id, parameterInfo.GetValue());
            }
        }

        /// <summary>
        /// Only the simple type name of each handler is returned. Handlers of the same type are
        /// told apart by their position, which is the index UnregisterReadHandler takes.
        /// </summary>
        public string[] GetReadHandler(string deviceId)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return new string[] { };
            }

            var items = new System.Collections.Generic.List<ReadHandler>(device.ReadHandlers);
            string[] result = new string[items.Count];

            for (int i = 0; i < items.Count; i++)
            {
                result[i] = items[i].GetType().Name;
            }

            return result;
        }

        /// <summary>
        /// Builds a read handler from an XML element. Its Name attribute chooses the handler
        /// through the adapter, and the same root element then goes to the handler's Initialize for
        /// its own attributes, such as Index or Delay. Malformed XML makes LoadXml throw. An
        /// unknown device, or a null handler from the adapter, does nothing.
        /// </summary>
        public void RegisterReadHandler(string deviceId, string xml)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);

            XmlElement element = document.DocumentElement;

            if (element == null)
            {
                return;
            }

            ReadHandler handler = CommunicationAdapter.LoadReadHandler(element.GetAttribute("Name"));

            if (handler == null)
            {
                return;
            }

            // Initialize comes before Register so the handler's ids and settings are in place
            // before the device can use it.
            handler.Initialize(element);

            device.Register(handler);
        }

        /// <summary>
        /// The index is a position in device.ReadHandlers, matching the order GetReadHandler
        /// reports; it is not range-checked here.
        /// </summary>
        public void UnregisterReadHandler(string deviceId, int index)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return;
            }

            device.Unregister(device.ReadHandlers[index]);
        }

        /// <summary>
        /// Same as GetReadHandler but for write handlers: type names in order, at positions usable
        /// with UnregisterWriteHandler.
        /// </summary>
        public string[] GetWriteHandler(string deviceId)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return new string[] { };
            }

            var items = new System.Collections.Generic.List<WriteHandler>(device.WriteHandlers);
            string[] result = new string[items.Count];

            for (int i = 0; i < items.Count; i++)
            {
                result[i] = items[i].GetType().Name;
            }

            return result;
        }

        /// <summary>
        /// Mirrors RegisterReadHandler: Name selects the write handler through the adapter, the
        /// root element initializes it, and only then is it registered.
        /// </summary>
        public void RegisterWriteHandler(string deviceId, string xml)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);

            XmlElement element = document.DocumentElement;

            if (element == null)
            {
                return;
            }

            WriteHandler handler = CommunicationAdapter.LoadWriteHandler(element.GetAttribute("Name"));

            if (handler == null)
            {
                return;
            }

            handler.Initialize(element);

            device.Register(handler);
        }

        /// <summary>
        /// Position in device.WriteHandlers as reported by GetWriteHandler; not range-checked here.
        /// </summary>
        public void UnregisterWriteHandler(string deviceId, int index)
        {
            SimulatedDevice device = CommunicationAdapter.GetDevice(deviceId);

            if (device == null)
            {
                return;
            }

            device.Unregister(device.WriteHandlers[index]);
        }
    }
}
