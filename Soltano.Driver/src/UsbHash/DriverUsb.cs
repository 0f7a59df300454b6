/*
 * Implements a USB driver on top of DriverCommon. Initialize sets up logging, reads the XML config
 * and the monitoring cycle, then sets Initialized. Scan and Connect refuse to work until that flag
 * is set. Scan reports the single connection name "USB". Connect and Disconnect share the
 * LinkManagement dictionary, which maps connection strings to LinkOnboardUsb links and is locked
 * around each lookup, add and remove. ConnectionCnt goes up by one for each entry added and down
 * by one for each entry removed.
 */
using System;
using System.Collections.Generic;

using Soltano.Logger.Contracts;
using Soltano.Driver.Contracts;
using Soltano.Driver.Common;
using Soltano.Driver.Bus.UsbHash;

namespace Soltano.Driver.UsbHash
{
    public class DriverUsb : DriverCommon
    {
        private const String LocalName = "EASY USB";
        private const String UsbGuid = "{40EEA1EB-EF67-4D6A-AB0B-8BB588598704}";
        private const String ChannelGuid = "{BEFE7F49-8639-4348-9156-5BD41CA3ED25}";
        /// <summary>
        /// Passed as the fallback to DriverHelper.GetConfigValue in Initialize when the config does
        /// not supply MonitoringRefreshCycle; the result ends up in MonitoringReadCycle.
        /// </summary>
        private const int MonitoringRefreshCycleDefault = 200;

        private Dictionary<String, GciProperties> _gciProperties = null;


        public DriverUsb() : base()
        {
            Name = LocalName;
            LogMask = LogCat.Method | LogCat.Entry;
            Id = ChannelGuid;
        }

        public override DriverResult Initialize()
        {
            // A host may already have assigned Log; only when it has not does the driver create
            // its own log, and LogBinaryVersions later checks this through
            // SeparateDriverLogCreated.
            if (Log == null)
                CreateSeparateDriverLog();

            Log.Std(LogCat.Entry);
            LogBinaryVersions();
            // The config must be loaded before the next line, because that line looks up
            // MonitoringRefreshCycle in ConfigData.
            ReadConfigFromXml("Soltano.Driver.UsbHash.xml");
            MonitoringReadCycle = (uint)DriverHelper.GetConfigValue(ConfigData, "MonitoringRefreshCycle", MonitoringRefreshCycleDefault, typeof(uint), Log, LogMask);
            InitializeBlacklist();

            _gciProperties = new Dictionary<string, GciProperties>();
            // Scan and Connect test this flag and return ErrDrvDriverNotInitialized until it is
            // set here.
            Initialized = true;
            Log.Std(LogCat.Exit);

            return new DriverResult();
        }

        /// <summary>
        /// Writes the version string of the USB, common, contracts and GCI protocol assemblies
        /// twice: to the driver log, and through LogSvc to the header binary list under this
        /// driver's Name.
        /// </summary>
        protected override void LogBinaryVersions()
        {
            Log.Any(Bus.UsbHash.SoltanoDriverUsbInfo.Version(), LogMask);
            LogSvc.LogHeaderBinaryList("add", Name, Bus.UsbHash.SoltanoDriverUsbInfo.Version());
            Log.Any(SoltanoDriverCommonInfo.Version(), LogMask);
            LogSvc.LogHeaderBinaryList("add", Name, SoltanoDriverCommonInfo.Version());

            Log.Any(Soltano.Driver.Contracts.SoltanoDriverContractsInfo.Version(), LogMask);
            LogSvc.LogHeaderBinaryList("add", Name, Soltano.Driver.Contracts.SoltanoDriverContractsInfo.Version());

            Log.Any(Soltano.Driver.Protocol.Gci.SoltanoProtocolGciInfo.Version(), LogMask);
            LogSvc.LogHeaderBinaryList("add", Name, Soltano.Driver.Protocol.Gci.SoltanoProtocolGciInfo.Version());

            // Logger binaries are listed only when this driver created its own log in Initialize.
            if (SeparateDriverLogCreated)
                LogLoggerBinaryVersions();
        }

        public override ScanResult Scan(String configData)
        {
            Log.Std(LogCat.Entry, configData);

            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, SoltanoErrDrv.ErrDrvDriverNotInitialized);
                return new ScanResult(new SoltanoErrDrv(SoltanoErrDrv.ErrDrvDriverNotInitialized));
            }

            // Connection pattern: USB is a virtual listener, return one item
            List<string> list = new List<string> { "USB" };

            Log.Std(LogCat.Exit, list.Count);
            return new ScanResult(list);
        }

        public override void Shutdown()
        {
            base.Shutdown();
        }

        public override DriverResult Connect(String connection, String configData)
        {
            Log.Neop("enter", connection, ConnectionCnt);

            // Check the version
            if (!Initialized)
            {
                Log.Abort("driver not initialized", Name, SoltanoErrDrv.ErrDrvDriverNotInitialized);
                return new DriverResult(new SoltanoErrDrv(SoltanoErrDrv.ErrDrvDriverNotInitialized));
            }

            // look for an existing link
            lock (LinkManagement)
            {
                // A repeat Connect for the same connection string creates no new link. It only
                // raises that entry's ReferenceCnt and leaves ConnectionCnt unchanged.
                if (LinkManagement.ContainsKey(connection))
                {
                    LinkManagement[connection].ReferenceCnt++;

                    Log.Std("leave, already connected", connection, LinkManagement[connection].ReferenceCnt);
                    return new DriverResult();  // success (no error)
                }
            }

            // create the link and initiate a connection to the harness
            var link = new LinkOnboardUsb(this, connection, ConfigData, Log);
            // The link connects outside the lock. Only the lookup above and the Add below hold
            // LinkManagement.
            DriverResult result = link.Connect(false);

            if (result.Failed)
            {
                Log.Abort("connect failed, disconnect", connection, result.ErrorCode);
                // A failed link is disconnected and discarded. It never enters LinkManagement, and
                // ConnectionCnt is not raised.
                link.Disconnect();
                return result;
            }

            // save the link
            Log.Sync(SyncSteps.Request, "LinkManagement", LinkManagement.GetHashCode());
            lock (LinkManagement)
            {
                Log.Sync(SyncSteps.Enter, "LinkManagement", LinkManagement.GetHashCode());
                LinkManagement.Add(connection, link);
            }
            Log.Sync(SyncSteps.Release, "LinkManagement", LinkManagement.GetHashCode());

            // This counts dictionary entries, not references. Three Connect calls on one
            // connection string leave it raised by one.
            ConnectionCnt++;
            Log.Std("leave", connection, ConnectionCnt, link.ReferenceCnt);

            return new DriverResult();
        }

        /// <summary>
        /// Unlike Scan and Connect, this method makes no Initialized check. A connection string not
        /// in LinkManagement yields ErrDrvInvalidConnection.
        /// </summary>
        public override DriverResult Disconnect(String connection)
        {
            Log.Std("enter", connection, ConnectionCnt);

            // remove the link
            Log.Sync(SyncSteps.Request, "LinkManagement", LinkManagement.GetHashCode());

            lock (LinkManagement)
            {
                Log.Sync(SyncSteps.Enter, "LinkManagement", LinkManagement.GetHashCode());
                ILinkCommon link;

                if (!LinkManagement.TryGetValue(connection, out link))
                {
                    Log.Abort("invalid connection", connection, SoltanoErrDrv.ErrDrvInvalidConnection);
                    // Each early return inside the lock logs its own Release, because the Release
                    // after the block is skipped on those paths.
                    Log.Sync(SyncSteps.Release, "LinkManagement", LinkManagement.GetHashCode());
                    return new DriverResult(new SoltanoErrDrv(SoltanoErrDrv.ErrDrvInvalidConnection));
                }

                // The cast relies on every entry being a LinkOnboardUsb, which holds for the
                // entries that Connect adds here.
                DriverResult result = ((LinkOnboardUsb)link).Disconnect();

                // On failure the entry stays in LinkManagement, and neither the blacklist nor
                // ConnectionCnt is touched.
                if (result.Failed)
                {
                    Log.Abort("disconnect failed", connection, result);
                    Log.Sync(SyncSteps.Release, "LinkManagement", LinkManagement.GetHashCode());
                    return result;
                }

                // Any blacklist entry for this connection is cleared before the link leaves the
                // dictionary.
                if (IsInBlacklist(connection))
                {
                    RemoveFromBlacklist(connection, false);
                }

                // Removal does not look at ReferenceCnt. After a successful link Disconnect, the
                // entry is dropped even if several Connect calls shared it.
                LinkManagement.Remove(connection);
            }
            Log.Sync(SyncSteps.Release, "LinkManagement", LinkManagement.GetHashCode());

            ConnectionCnt--;
            Log.Std("leave", connection, ConnectionCnt);

            return new DriverResult();
        }
    }
}
