// Stand-in for the OPC classic COM interop assemblies OpcRcw.Comn and OpcRcw.Da, as the OPC
// communication adapter (part 078) calls them. The OPC bus servers are COM servers on a Windows
// machine and are not rebuilt: these are plain declarations of the interfaces, structures and
// enumerations the adapter uses, so its code compiles and its "no server found" paths run.
using System;
using System.Runtime.InteropServices;

namespace OpcRcw.Comn
{
    /// <summary>
    /// Like every interface in this stub, it lacks the ComImport, Guid and InterfaceType attributes
    /// of the OpcRcw interop interfaces, so a COM server object cannot be cast to it. It also
    /// declares only some methods (Next, without Skip, Reset or Clone), so its slots do not follow
    /// the COM interface.
    /// </summary>
    public interface IEnumGUID
    {
        void Next(int celt, Guid[] rgelt, out int pceltFetched);
    }

    public interface IEnumString
    {
        void RemoteNext(int celt, string[] rgelt, out int pceltFetched);
    }

    public interface IOPCServerList
    {
        void EnumClassesOfCategories(int cImplemented, Guid[] rgcatidImpl, int cRequired, Guid[] rgcatidReq, out IEnumGUID ppenumClsid);
        void GetClassDetails(ref Guid clsid, out string ppszProgID, out string ppszUserType);
    }

    public interface IOPCCommon
    {
        void GetLocaleID(out int pdwLcid);
        void SetClientName(string szName);
    }

    public interface IConnectionPoint
    {
        void Advise(object pUnkSink, out int pdwCookie);
        void Unadvise(int dwCookie);
    }

    public interface IConnectionPointContainer
    {
        void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP);
    }
}

namespace OpcRcw.Da
{
    using OpcRcw.Comn;

    public enum OPCDATASOURCE { OPC_DS_CACHE = 1, OPC_DS_DEVICE = 2 }
    public enum OPCBROWSETYPE { OPC_BRANCH = 1, OPC_LEAF = 2, OPC_FLAT = 3 }
    public enum OPCBROWSEDIRECTION { OPC_BROWSE_UP = 1, OPC_BROWSE_DOWN = 2, OPC_BROWSE_TO = 3 }

    /// <summary>
    /// The interop structure marks its strings for marshalling as wide-character pointers; this
    /// stub does not.
    /// </summary>
    public struct OPCITEMDEF
    {
        public string szAccessPath;
        public string szItemID;
        public int bActive;
        public int hClient;
        public int dwBlobSize;
        public IntPtr pBlob;
        public short vtRequestedDataType;
    }

    public struct OPCITEMRESULT
    {
        public int hServer;
        public short vtCanonicalDataType;
        public int dwAccessRights;
        public int dwBlobSize;
        public IntPtr pBlob;
    }

    public struct OPCITEMSTATE
    {
        public int hClient;
        public FILETIME ftTimeStamp;
        public short wQuality;
        public short wReserved;
        public object vDataValue;
    }

    public interface IOPCServer
    {
        void AddGroup(string szName, int bActive, int dwRequestedUpdateRate, int hClientGroup, IntPtr pTimeBias, IntPtr pPercentDeadband, int dwLCID, out int phServerGroup, out int pRevisedUpdateRate, ref Guid riid, out object ppUnk);
        void RemoveGroup(int hServerGroup, int bForce);
    }

    public interface IOPCItemMgt
    {
        void AddItems(int dwCount, OPCITEMDEF[] pItemArray, out IntPtr ppAddResults, out IntPtr ppErrors);
        void RemoveItems(int dwCount, int[] phServer, out IntPtr ppErrors);
    }

    public interface IOPCSyncIO
    {
        void Read(OPCDATASOURCE dwSource, int dwCount, int[] phServer, out IntPtr ppItemValues, out IntPtr ppErrors);
        void Write(int dwCount, int[] phServer, object[] pItemValues, out IntPtr ppErrors);
    }

    public interface IOPCGroupStateMgt
    {
        void SetState(IntPtr pRequestedUpdateRate, out int pRevisedUpdateRate, IntPtr pActive, IntPtr pTimeBias, IntPtr pPercentDeadband, IntPtr pLCID, IntPtr phClientGroup);
    }

    public interface IOPCBrowseServerAddressSpace
    {
        void ChangeBrowsePosition(OPCBROWSEDIRECTION dwBrowseDirection, string szString);
        void BrowseOPCItemIDs(OPCBROWSETYPE dwBrowseFilterType, string szFilterCriteria, short vtDataTypeFilter, int dwAccessRightsFilter, out IEnumString ppIEnumString);
        void GetItemID(string szItemDataID, out string szItemID);
    }

    public interface IOPCItemProperties
    {
        void GetItemProperties(string szItemID, int dwCount, int[] pdwPropertyIDs, out IntPtr ppvData, out IntPtr ppErrors);
    }

    public interface IOPCDataCallback
    {
        void OnDataChange(int dwTransid, int hGroup, int hrMasterquality, int hrMastererror, int dwCount, int[] phClientItems, object[] pvValues, short[] pwQualities, FILETIME[] pftTimeStamps, int[] pErrors);
        void OnReadComplete(int dwTransid, int hGroup, int hrMasterquality, int hrMastererror, int dwCount, int[] phClientItems, object[] pvValues, short[] pwQualities, FILETIME[] pftTimeStamps, int[] pErrors);
        void OnWriteComplete(int dwTransid, int hGroup, int hrMastererr, int dwCount, int[] pClienthandles, int[] pErrors);
        void OnCancelComplete(int dwTransid, int hGroup);
    }
}
