/*
 * Exchanges raw byte-array requests and responses with a device over one communication item (code
 * 15990), which is created lazily on first use. Instances are fetched per device from the project
 * manager under Key. Connection must be assigned before Channel, Item or PackageSize are touched,
 * since they read from it. The item and the package size are cached until Close clears them. The
 * package size is derived from the segment size reported by IGciManager, adjusted by whether
 * reading item 0xC8 returns text beginning with "E94".
 */
using System;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Implementations.GciManager
{
    internal class GciConnection : IGciConnection, IDataElement
    {
        public const string Key = "GciConnection";

        private const int ItemCode = 15990;
        private const int ItemSubCode = 0;

        private readonly ITracing tracing;

        private ICommunication communication;

        private IChannel channel;
        private IItem item;
        private uint packageSize;

        public GciConnection()
        {
            // Tracing is obtained per instance, so log entries are tied to this object.
            tracing = SystemManager.GetTracing(this);
        }

        public static GciConnection GetInstance(IDevice device)
        {
            return SystemManager.GetService<IProjectManager>()
                .GetDataElement<GciConnection>(device, Key);
        }

        [Dependency]
        public ICommunication Communication
        {
            get
            {
                // When no value has been injected yet, InjectServices is run on this object so the
                // [Dependency] setter can fill the field; if nothing is injected, null is
                // returned.
                if (communication == null)
                {
                    SystemManager.InjectServices(this);
                }

                return communication;
            }
            set => communication = value;
        }

        public void Initialize(IProjectElement projectElement)
        {
        }

        private IChannel Channel
        {
            get
            {
                // The channel is taken from Connection once and kept, so assigning a different
                // Connection later does not change the cached channel.
                if (channel == null)
                {
                    channel = Connection.Channel;
                }

                return channel;
            }
        }

        internal IConnection Connection { get; set; }

        private IItem Item
        {
            get
            {
                // The item is built on first access; on any failure the error is traced and null
                // is returned, and since the field stays null the next access tries again.
                if (item == null)
                {
                    IResult<IConnection, IItemDefinition> itemDefinitionResult =
                        Communication.CreateItemDefinitionByCode(Connection, ItemCode, 0, ItemDataType.ByteArray);

                    if (!itemDefinitionResult.HasError)
                    {
                        IItemDefinition itemDefinition = itemDefinitionResult.ResultObject;
                        // The flag is set before AddItem, so the item is added to the channel
                        // already in this state.
                        itemDefinition.IsActive = false;

                        IResult<IItemDefinition, IItem> itemResult = Communication.AddItem(Channel, itemDefinition);

                        if (!itemResult.HasError)
                        {
                            item = itemResult.ResultObject;
                        }
                        else
                        {
                            tracing.Error("Could not add gci item: {0}", itemResult.ErrorObject);
                        }
                    }
                    else
                    {
                        tracing.Error("Could not create gci item: {0}", itemDefinitionResult.ErrorObject);
                    }
                }

                return item;
            }
        }

        public bool SendRequest(byte[] request)
        {
            tracing.EnterMethod(request);

            // The result is true only when Write reports no error; a null Item from failed
            // creation is passed through unchanged.
            bool success = !Communication.Write(Channel, Item, request).HasError;

            tracing.LeaveMethod(success);

            return success;
        }

        public byte[] ReadResponse()
        {
            tracing.EnterMethod();

            byte[] responseBytes;

            IResult<IItem, object> response = Communication.Read(Channel, Item);

            if (response.HasError)
            {
                responseBytes = null;
            }
            else
            {
                // A result that is not a byte array becomes null through 'as', so callers see the
                // same value as for a read error.
                responseBytes = response.ResultObject as byte[];
            }

            tracing.LeaveMethod(responseBytes);

            return responseBytes;
        }

        public uint PackageSize
        {
            get
            {
                // Zero marks "not computed"; Close resets it, and a computed size of zero would be
                // recomputed on every access.
                if (packageSize == 0)
                {
                    packageSize = GetPacketSize();
                }

                return packageSize;
            }
        }

        private uint GetPacketSize()
        {
            // The 1024 default is kept when IGciManager returns no segment size.
            uint packageSize = 1024;

            bool isCiApm = false;

            try
            {
                // Any exception from creating or reading this item is caught below, so the size
                // calculation continues with isCiApm left false.
                IResult<IConnection, IItemDefinition> itemResult =
                    Communication.CreateItemDefinitionByCode(Connection, 0xC8, 0, ItemDataType.ByPassConversion);

                if (!itemResult.HasError)
                {
                    IItemDefinition itemDefinition = itemResult.ResultObject;

                    IResult<IItemDefinition, object> valueResult = Communication.Read(Channel, itemDefinition);

                    if (!valueResult.HasError)
                    {
                        // The prefix is matched ignoring case.
                        isCiApm = valueResult.ResultObject.ToString().StartsWith("E94",
                            StringComparison.OrdinalIgnoreCase);
                    }
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Could not read C200 for GCI segment size. Continue with default.", exception);
            }

            IGetSegmentSizeResult segmentSize = SystemManager.GetService<IGciManager>().GetSegmentSize(this);

            if (segmentSize != null)
            {
                // Example: a SegmentSize of 512 gives 512 when the prefix matched and 540
                // otherwise.
                if (isCiApm)
                {
                    packageSize = segmentSize.SegmentSize;
                }
                else
                {
                    packageSize = segmentSize.SegmentSize + 28;
                }
            }

            return packageSize;
        }

        public void SuspendUpdates()
        {
            Communication.SuspendDataChange();
        }

        public void ResumeUpdates()
        {
            // Updates suspended through SuspendUpdates are resumed here; the two calls are meant
            // to be used as a pair.
            Communication.ResumeDataChange(false);
        }

        public override string ToString()
        {
            if (Connection != null)
            {
                return string.Format(CultureInfo.InvariantCulture, "GciConnection '{0}'", Connection.Id);
            }

            return base.ToString();
        }

        public void Close()
        {
            // Only the cached size and the item are cleared; Connection and the cached channel
            // stay, so the object can be used again and will rebuild both on demand.
            packageSize = 0;

            if (item != null)
            {
                Communication.RemoveItem(Channel, item);
                item = null;
            }
        }
    }
}
