/*
 * Reads and writes single device parameters as typed values through an injected connection manager
 * and communication service. Every public method runs the same steps: look up the device's
 * connection, build an item definition for the parameter with a fixed item data type, then read or
 * write on that connection's channel. A failing step does not throw. It returns a result holding
 * the parameter id, a fallback value and the error object, and each exit is logged through the
 * tracing object created in the constructor. Reads also convert the returned object to the
 * requested type, and the service properties resolve themselves lazily while still null.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Implementations.Parameter.Components
{
    /// <summary>
    /// Communication related functions for Lanrovel.Services.Paremeter.ParameterService;
    /// </summary>
    [Component]
    public class ParameterCommunicationComponent : IParameterCommunication
    {
        #region LifeCycle

        /// <summary>
        /// The constructor sets up only tracing. The two services are resolved later, either when
        /// Unity sets the [Dependency] properties or on first read through the lazy getters.
        /// </summary>
        public ParameterCommunicationComponent()
        {
            // Tracing is the only readonly state, and every public method uses it for entry, exit
            // and exception logging, so it has to exist before any other call.
            tracing = SystemManager.GetTracing(this as object);
        }

        #endregion

        #region Services

        /// <summary>
        /// This is a property injection point. The public setter lets the container, or a test,
        /// supply the connection manager directly instead of relying on the lazy lookup.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                // While the backing field is null, each read asks SystemManager to inject services
                // into this instance and then returns whatever the field holds afterwards. If
                // injection does not set it, the check simply runs again on the next read.
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return connectionManager;
            }
            set { connectionManager = value; }
        }

        /// <summary>
        /// This is a property injection point for the communication service used for definitions,
        /// reads and writes. It resolves lazily in the same way as ConnectionManager.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                // The null check repeats on every access, so the communication service can be set
                // by the container, by the setter, or by this fallback, whichever happens first.
                if (communication == null)
                {
                    SystemManager.InjectServices(this);
                }
                return communication;
            }
            set { communication = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Reads the parameter as an unsigned 8-bit item. On success the result holds the value.
        /// When the connection is missing, or the definition, read or conversion fails, it holds 0
        /// and an error, so a value of 0 on its own does not show success.
        /// </summary>
        public IResult<ParameterId, byte> ReadByte(IDevice device, ParameterId parameterId)
        {
            tracing.EnterMethod(device, parameterId);

            // Null arguments are the only failures raised as exceptions. Everything after these
            // checks reports problems through the returned result.
            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            // A null connection from GetConnection is treated as an unconnected device. It is
            // reported with a plain text error instead of an exception object.
            if (connection == null)
            {
                Result<ParameterId, byte> r1 = new Result<ParameterId, byte>(parameterId, 0, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UInt8);
            // The error object from the definition step is passed through unchanged, so the caller
            // sees the communication service's own error rather than a new one.
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, byte> r2 = new Result<ParameterId, byte>(parameterId, 0, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication read
            IResult<IItemDefinition, object> rReadValue = Communication.Read(connection.Channel, rItemDefinition.ResultObject);
            // The read uses the channel of the same connection the definition was built for. A
            // failed read is returned with its original error and the fallback 0.
            if (rReadValue.HasError)
            {
                Result<ParameterId, byte> r3 = new Result<ParameterId, byte>(parameterId, 0, rReadValue.ErrorObject);
                tracing.LeaveMethod(r3);
                return r3;
            }

            // Casting
            IResult<ParameterId, byte> rResult;
            // Unboxing with (byte) needs the boxed object to be exactly a byte. For example, a
            // boxed int 5 throws InvalidCastException and a null ResultObject throws
            // NullReferenceException, and both end in the catch below.
            try
            {
                rResult = new Result<ParameterId, byte>(parameterId, (byte)rReadValue.ResultObject);
            }
            catch (Exception ex)
            {
                // The conversion exception is logged and then stored in the result instead of
                // propagating, so callers handle every failure the same way.
                tracing.Exception("Casting value failed.", ex);
                rResult = new Result<ParameterId, byte>(parameterId, 0, ex);
            }

            tracing.LeaveMethod(rResult);
            return rResult;
        }

        /// <summary>
        /// Follows the same steps as ReadByte, but uses Int8 items and returns an sbyte. The
        /// fallback value on every error path is 0.
        /// </summary>
        public IResult<ParameterId, sbyte> ReadSByte(IDevice device, ParameterId parameterId)
        {
            tracing.EnterMethod(device, parameterId);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, sbyte> r1 = new Result<ParameterId, sbyte>(parameterId, 0, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.Int8);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, sbyte> r2 = new Result<ParameterId, sbyte>(parameterId, 0, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication read
            IResult<IItemDefinition, object> rReadValue = Communication.Read(connection.Channel, rItemDefinition.ResultObject);
            if (rReadValue.HasError)
            {
                Result<ParameterId, sbyte> r3 = new Result<ParameterId, sbyte>(parameterId, 0, rReadValue.ErrorObject);
                tracing.LeaveMethod(r3);
                return r3;
            }

            // Casting
            IResult<ParameterId, sbyte> rResult;
            try
            {
                // The unboxing cast accepts only a boxed sbyte. A boxed byte, even one holding
                // 100, does not convert and goes to the catch with 0 as the value.
                rResult = new Result<ParameterId, sbyte>(parameterId, (sbyte)rReadValue.ResultObject);
            }
            catch (Exception ex)
            {
                tracing.Exception("Casting value failed.", ex);
                rResult = new Result<ParameterId, sbyte>(parameterId, 0, ex);
            }

            tracing.LeaveMethod(rResult);
            return rResult;
        }

        /// <summary>
        /// Follows the same steps as ReadByte with UInt16 items and a ushort result. The fallback
        /// value is 0.
        /// </summary>
        public IResult<ParameterId, ushort> ReadUShort(IDevice device, ParameterId parameterId)
        {
            tracing.EnterMethod(device, parameterId);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, ushort> r1 = new Result<ParameterId, ushort>(parameterId, 0, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UInt16);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, ushort> r2 = new Result<ParameterId, ushort>(parameterId, 0, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication read
            IResult<IItemDefinition, object> rReadValue = Communication.Read(connection.Channel, rItemDefinition.ResultObject);
            if (rReadValue.HasError)
            {
                Result<ParameterId, ushort> r3 = new Result<ParameterId, ushort>(parameterId, 0, rReadValue.ErrorObject);
                tracing.LeaveMethod(r3);
                return r3;
            }

            // Casting
            IResult<ParameterId, ushort> rResult;
            try
            {
                // Unboxing accepts only a boxed ushort. A boxed int or short with the same number
                // fails here and becomes an error result.
                rResult = new Result<ParameterId, ushort>(parameterId, (ushort)rReadValue.ResultObject);
            }
            catch (Exception ex)
            {
                tracing.Exception("Casting value failed.", ex);
                rResult = new Result<ParameterId, ushort>(parameterId, 0, ex);
            }

            tracing.LeaveMethod(rResult);
            return rResult;
        }

        /// <summary>
        /// Follows the same steps as ReadByte with UInt32 items and a uint result. The fallback
        /// value is 0.
        /// </summary>
        public IResult<ParameterId, uint> ReadUInt(IDevice device, ParameterId parameterId)
        {
            tracing.EnterMethod(device, parameterId);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, uint> r1 = new Result<ParameterId, uint>(parameterId, 0, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UInt32);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, uint> r2 = new Result<ParameterId, uint>(parameterId, 0, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication read
            IResult<IItemDefinition, object> rReadValue = Communication.Read(connection.Channel, rItemDefinition.ResultObject);            
            // A read error is forwarded with the fallback 0, before any attempt to convert the
            // read value.
            if (rReadValue.HasError)
            {
                Result<ParameterId, uint> r3 = new Result<ParameterId, uint>(parameterId, 0, rReadValue.ErrorObject);
                tracing.LeaveMethod(r3);
                return r3;
            }

            // Casting
            IResult<ParameterId, uint> rResult;
            try
            {
                // Unboxing accepts only a boxed uint. A boxed long such as 7L throws
                // InvalidCastException and is returned as an error result.
                rResult = new Result<ParameterId, uint>(parameterId, (uint)rReadValue.ResultObject);
            }
            catch (Exception ex)
            {
                tracing.Exception("Casting value failed.", ex);
                rResult = new Result<ParameterId, uint>(parameterId, 0, ex);
            }

            tracing.LeaveMethod(rResult);
            return rResult;
        }

        /// <summary>
        /// Follows the same steps as ReadByte with UString items and a string result. The fallback
        /// value on error paths is null rather than 0.
        /// </summary>
        public IResult<ParameterId, string> ReadString(IDevice device, ParameterId parameterId)
        {
            tracing.EnterMethod(device, parameterId);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, string> r1 = new Result<ParameterId, string>(parameterId, null, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UString);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, string> r2 = new Result<ParameterId, string>(parameterId, null, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication read
            IResult<IItemDefinition, object> rReadValue = Communication.Read(connection.Channel, rItemDefinition.ResultObject);
            if (rReadValue.HasError)
            {
                Result<ParameterId, string> r3 = new Result<ParameterId, string>(parameterId, null, rReadValue.ErrorObject);
                tracing.LeaveMethod(r3);
                return r3;
            }

            // Casting
            IResult<ParameterId, string> rResult;
            try
            {
                // This is a reference cast, not an unboxing. A null ResultObject passes through as
                // a null value without an exception, so a successful read can also return null,
                // and only the error shows whether the read failed.
                rResult = new Result<ParameterId, string>(parameterId, (string)rReadValue.ResultObject);
            }
            catch (Exception ex)
            {
                tracing.Exception("Casting value failed.", ex);
                rResult = new Result<ParameterId, string>(parameterId, null, ex);
            }

            tracing.LeaveMethod(rResult);
            return rResult;
        }

        /// <summary>
        /// Follows the same steps as ReadByte with ByteArray items and a byte[] result. The
        /// fallback value on error paths is null.
        /// </summary>
        public IResult<ParameterId, byte[]> ReadByteArray(IDevice device, ParameterId parameterId)
        {
            tracing.EnterMethod(device, parameterId);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, byte[]> r1 = new Result<ParameterId, byte[]>(parameterId, null, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.ByteArray);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, byte[]> r2 = new Result<ParameterId, byte[]>(parameterId, null, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication read
            IResult<IItemDefinition, object> rReadValue = Communication.Read(connection.Channel, rItemDefinition.ResultObject);
            if (rReadValue.HasError)
            {
                Result<ParameterId, byte[]> r3 = new Result<ParameterId, byte[]>(parameterId, null, rReadValue.ErrorObject);
                tracing.LeaveMethod(r3);
                return r3;
            }

            // Casting
            IResult<ParameterId, byte[]> rResult;
            try
            {
                // A null ResultObject passes as a null array with no error. Any object that is not
                // a byte[], such as a string, throws InvalidCastException and is caught below.
                rResult = new Result<ParameterId, byte[]>(parameterId, (byte[])rReadValue.ResultObject);
            }
            catch (Exception ex)
            {
                tracing.Exception("Casting value failed.", ex);
                rResult = new Result<ParameterId, byte[]>(parameterId, null, ex);
            }

            tracing.LeaveMethod(rResult);
            return rResult;
        }

        /// <summary>
        /// Writes a byte as a UInt8 item. It shares the connection and definition steps with the
        /// reads but has no conversion step. The boolean result carries false together with the
        /// error when the connection or definition step fails.
        /// </summary>
        public IResult<ParameterId, bool> WriteByte(IDevice device, ParameterId parameterId, byte value)
        {
            tracing.EnterMethod(device, parameterId, value);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                // On a missing connection the write is never attempted. The result holds false and
                // a text error.
                Result<ParameterId, bool> r1 = new Result<ParameterId, bool>(parameterId, false, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UInt8);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, bool> r2 = new Result<ParameterId, bool>(parameterId, false, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }
            
            // Communication write
            IResult<IItemDefinition, bool> rWrite = Communication.Write(connection.Channel, rItemDefinition.ResultObject, value);
            // The write result's value and error are copied into a result keyed by the parameter
            // id. There is no HasError check here, so whatever the communication service reports
            // is passed on as it is.
            Result<ParameterId, bool> r = new Result<ParameterId, bool>(parameterId, rWrite.ResultObject, rWrite.ErrorObject);

            tracing.LeaveMethod(r);
            return r;
        }

        /// <summary>
        /// Writes a ushort as a UInt16 item. It uses the same connection and definition steps as
        /// WriteByte, and the write outcome is passed straight through.
        /// </summary>
        public IResult<ParameterId, bool> WriteUShort(IDevice device, ParameterId parameterId, ushort value)
        {
            tracing.EnterMethod(device, parameterId, value);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, bool> r1 = new Result<ParameterId, bool>(parameterId, false, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UInt16);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, bool> r2 = new Result<ParameterId, bool>(parameterId, false, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }

            // Communication write
            IResult<IItemDefinition, bool> rWrite = Communication.Write(connection.Channel, rItemDefinition.ResultObject, value);
            // The value and error from Communication.Write are copied unchanged. A false value
            // returned with no error reaches the caller in exactly that form.
            Result<ParameterId, bool> r = new Result<ParameterId, bool>(parameterId, rWrite.ResultObject, rWrite.ErrorObject);

            tracing.LeaveMethod(r);
            return r;
        }

        /// <summary>
        /// Writes a uint as a UInt32 item. The item type matches the one ReadUInt uses, so a value
        /// written here is read back through the same definition kind.
        /// </summary>
        public IResult<ParameterId, bool> WriteUInt(IDevice device, ParameterId parameterId, uint value)
        {
            tracing.EnterMethod(device, parameterId, value);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, bool> r1 = new Result<ParameterId, bool>(parameterId, false, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UInt32);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, bool> r2 = new Result<ParameterId, bool>(parameterId, false, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }
            
            // Communication write
            IResult<IItemDefinition, bool> rWrite = Communication.Write(connection.Channel, rItemDefinition.ResultObject, value);
            // The write outcome is wrapped without checking it, exactly as in the other write
            // methods.
            Result<ParameterId, bool> r = new Result<ParameterId, bool>(parameterId, rWrite.ResultObject, rWrite.ErrorObject);
            tracing.LeaveMethod(r);
            return r;
        }

        /// <summary>
        /// Writes a string as a UString item. The value is not checked for null here, so a null
        /// string goes to Communication.Write as is.
        /// </summary>
        public IResult<ParameterId, bool> WriteString(IDevice device, ParameterId parameterId, string value)
        {
            tracing.EnterMethod(device, parameterId, value);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                // This is the same connection guard as in every public method. A null connection
                // yields false and a text error.
                Result<ParameterId, bool> r1 = new Result<ParameterId, bool>(parameterId, false, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.UString);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, bool> r2 = new Result<ParameterId, bool>(parameterId, false, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }
            
            // Communication write
            IResult<IItemDefinition, bool> rWrite = Communication.Write(connection.Channel, rItemDefinition.ResultObject, value);
            Result<ParameterId, bool> r = new Result<ParameterId, bool>(parameterId, rWrite.ResultObject, rWrite.ErrorObject);
            tracing.LeaveMethod(r);
            return r;
        }

        /// <summary>
        /// Writes a byte array as a ByteArray item. As with WriteString, the array itself is not
        /// checked and goes directly to Communication.Write.
        /// </summary>
        public IResult<ParameterId, bool> WriteByteArray(IDevice device, ParameterId parameterId, byte[] value)
        {
            tracing.EnterMethod(device, parameterId, value);

            if (device == null) throw new ArgumentNullException("device");
            if (parameterId == null) throw new ArgumentNullException("parameterId");

            // Retrieve the Connection
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                Result<ParameterId, bool> r1 = new Result<ParameterId, bool>(parameterId, false, "No connection!");
                tracing.LeaveMethod(r1);
                return r1;
            }

            // CreateItemDefinition
            IResult<IConnection, IItemDefinition> rItemDefinition = CreateItemDefinition(connection, parameterId, ItemDataType.ByteArray);
            if (rItemDefinition.HasError)
            {
                Result<ParameterId, bool> r2 = new Result<ParameterId, bool>(parameterId, false, rItemDefinition.ErrorObject);
                tracing.LeaveMethod(r2);
                return r2;
            }
            
            // Communication write
            IResult<IItemDefinition, bool> rWrite = Communication.Write(connection.Channel, rItemDefinition.ResultObject, value);
            // The boolean and error object returned by the communication service become the
            // method's result without changes.
            Result<ParameterId, bool> r = new Result<ParameterId, bool>(parameterId, rWrite.ResultObject, rWrite.ErrorObject);
            tracing.LeaveMethod(r);
            return r;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Creates an item definition for the communication channel of a connection.
        /// </summary>
        private IResult<IConnection, IItemDefinition> CreateItemDefinition(IConnection connection, ParameterId parameterId, ItemDataType itemDataType)
        {
            // rResult starts as null and is assigned only when parameterId is a CodeId or an
            // IndexId. For any other ParameterId type the method returns null, and the public
            // callers read HasError on it directly, so they depend on one of these two types being
            // passed.
            IResult<IConnection, IItemDefinition> rResult = null;
            CodeId codeId = parameterId as CodeId;
            if (codeId != null)
            {
                // A code-based id forwards its code and sub code, together with the requested item
                // data type, to the code-based factory of the communication service.
                rResult = Communication.CreateItemDefinitionByCode(connection, codeId.Code, codeId.SubCode, itemDataType);
            }
            IndexId indexId = parameterId as IndexId;
            if (indexId != null)
            {
                // This assignment happens after the code check. If one object were both a CodeId
                // and an IndexId, the index-based definition would replace the code-based one.
                rResult = Communication.CreateItemDefinitionByIndex(connection, indexId.Index, indexId.SubIndex, itemDataType);
            }
            return rResult;
        }

        #endregion


        #region Private  Members

        /// <summary>
        /// The tracing instance is created once in the constructor and shared by every method for
        /// logging.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// The backing field for ConnectionManager. It is null until the container, the setter or
        /// SystemManager.InjectServices assigns it.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// The backing field for Communication. It is filled in the same ways as connectionManager
        /// and used by the definition, read and write steps.
        /// </summary>
        private ICommunication communication;

        #endregion
    }
}
