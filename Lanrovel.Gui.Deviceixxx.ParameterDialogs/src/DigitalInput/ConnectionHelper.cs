/*
 * Reads the values of every sub-parameter of the record objects 9776, 9777 and 10336 of one
 * device, once, when the helper is constructed, and caches them by index and subindex. Later
 * queries ask which of those parameters hold a given connection index and return their display
 * names. The constructor gets the parameter manager and the device description from
 * Engineering.SystemManager, and ReadParameter fills the cache. GetConnectionsI2631 and
 * GetConnectionsI2860 work only on that snapshot. GetSortText is a static helper that
 * ConnectionListForm uses to shorten labels.
 */
using System ;
using System.Collections.Generic ;
using System.Globalization ;
using System.Linq ;

using Lanrovel.Model.Device ;
using Lanrovel.Model.Parameter ;
using Lanrovel.Services.Device ;
using Lanrovel.Services.Parameter ;

using DorsaVo ;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalInput
{
    public class ConnectionHelper
    {
        #region Properties
        private IParameterManager ParameterManager { get ; set ; }
        private IDevice Device { get ; set ; }

        /// <summary>
        /// Device description in which the record objects are looked up. It stays null when the
        /// system manager is not initialized, so both lookup methods then return empty lists.
        /// </summary>
        private readonly DorsaVo.LXDDevice lxdDevice ;

        /// <summary>
        /// Cache of successfully read values keyed by index and subindex. Only ReadParameter adds
        /// to it, and it is not refreshed, so later device changes are not seen.
        /// </summary>
        private Dictionary<IndexId, IParameterValue> parametervaluesList ;
        #endregion

        public ConnectionHelper(IDevice device)
        {
            this.Device = device ;

            // Created before the initialization check so that an uninitialized helper has an empty
            // cache rather than a null one.
            this.parametervaluesList = new Dictionary<IndexId, IParameterValue>() ;

            // Without an initialized system manager the helper stays empty: there is no parameter
            // manager, no device description and nothing is read.
            if (!Engineering.SystemManager.IsInitialized)
            {
                return ;
            }

            this.ParameterManager = Engineering.SystemManager.GetService<IParameterManager>() ;

            ILxdDescriptionManager lxddescriptionManager = Engineering.SystemManager.GetService<ILxdDescriptionManager>() ;
            this.lxdDevice = lxddescriptionManager.GetLxd(device) ;
        
            this.ReadParameter() ;
        }

        /// <summary>
        /// Collects the parameters for every subindex of objects 9776, 9777 and 10336, then reads
        /// them all with a single Read call. If any of these objects is missing or is not a record,
        /// the method returns before Read is called. For example, a device without 10336 leaves the
        /// cache empty even if 9776 and 9777 exist.
        /// </summary>
        private void ReadParameter()
        {
            var params2read = new List<IParameter>() ;
            
            if (this.lxdDevice == null || this.lxdDevice.ObjectList == null)
            {
                return ;
            }

            LXDObject objectI2631 = this.lxdDevice.ObjectList.GetObject(9776) ;
            if (objectI2631 == null)
            {
                return ;
            }

            if (!objectI2631.IsRecordObject)
            {
                return ;
            }

            foreach (LXDSingleRecordSubObject item in objectI2631.SubObjectRecord.SubObjects)
            {
                var indexId = new IndexId(objectI2631.Index, item.SubIndex) ;
                // Subindices the parameter manager does not know for this device are skipped
                // rather than ending the read.
                var parameter = this.ParameterManager.GetParameter(this.Device, indexId) ;
                if (parameter != null)
                {
                    params2read.Add(parameter) ;
                }
            }

            LXDObject objectI2632 = this.lxdDevice.ObjectList.GetObject(9777) ;
            if (objectI2632 == null)
            {
                return ;
            }

            if (!objectI2632.IsRecordObject)
            {
                return ;
            }

            foreach (LXDSingleRecordSubObject item in objectI2632.SubObjectRecord.SubObjects)
            {
                var indexId = new IndexId(objectI2632.Index, item.SubIndex) ;
                var parameter = this.ParameterManager.GetParameter(this.Device, indexId) ;
                if (parameter != null)
                {
                    params2read.Add(parameter) ;
                }
            }

            LXDObject objectI2860 = this.lxdDevice.ObjectList.GetObject(10336) ;
            if (objectI2860 == null)
            {
                return ;
            }

            if (!objectI2860.IsRecordObject)
            {
                return ;
            }

            foreach (LXDSingleRecordSubObject item in objectI2860.SubObjectRecord.SubObjects)
            {
                var indexId = new IndexId(objectI2860.Index, item.SubIndex) ;
                var parameter = this.ParameterManager.GetParameter(this.Device, indexId) ;
                if (parameter != null)
                {
                    params2read.Add(parameter) ;
                }
            }

            var paraResults = this.ParameterManager.Read(params2read) ;
            foreach (var item in paraResults)
            {
                // Failed reads and empty values are left out of the cache, so the lookups treat
                // those parameters as not connected.
                if (item.HasError || item.ParameterValue == null)
                {
                    continue ;
                }

                // Each parameter was fetched by an IndexId above, and the key rebuilds that same
                // IndexId from the parameter.
                var param = (IIndexParameter)item.Parameter ;
                this.parametervaluesList.Add(new IndexId(param.Index, param.SubIndex), item.ParameterValue) ;
            }
        }

        /// <summary>
        /// Subindex 2 of 9776 adds its value name in two cases: when its value is 1 and
        /// connectionIndex is 13 or 14, and when its value is 2 and connectionIndex is 14. For
        /// example, value 2 with index 13 adds nothing. Names from object 9777 are then appended.
        /// If subindex 2 was never read, an empty list is returned and 9777 is not searched.
        /// </summary>
        public IList<string> GetConnectionsI2631(int connectionIndex)
        {
            var resultList = new List<string>() ;
            
            var I2631SC2 = new IndexId(9776, 2) ;
            if (!this.parametervaluesList.ContainsKey(I2631SC2))
            {
                return resultList ;
            }

            // Converted with the invariant culture so the number does not depend on the user's
            // locale.
            var ve2631_02 = Convert.ToInt32(this.parametervaluesList[I2631SC2].Value, CultureInfo.InvariantCulture) ;
            if (connectionIndex == 13 || connectionIndex == 14)
            {
                if (ve2631_02 == 1)
                {
                    resultList.Add(Defines.GetParameterValueName(this.Device, I2631SC2, ve2631_02)) ;
                }
            }

            if (connectionIndex == 14)
            {
                if (ve2631_02 == 2)
                {
                    resultList.Add(Defines.GetParameterValueName(this.Device, I2631SC2, ve2631_02)) ;
                }
            }

            if (this.lxdDevice == null || this.lxdDevice.ObjectList == null)
            {
                return resultList ;
            }

            LXDObject objectI2632 = this.lxdDevice.ObjectList.GetObject(9777) ;
            if (objectI2632 == null)
            {
                return resultList ;
            }

            if (!objectI2632.IsRecordObject)
            {
                return resultList ;
            }

            // Only the parameters' identities are needed here; their values come from the cache
            // filled at construction.
            var params2632 = new List<IParameter>() ;

            foreach (LXDSingleRecordSubObject item in objectI2632.SubObjectRecord.SubObjects)
            {
                var indexId = new IndexId(9777, item.SubIndex) ;
                var parameter = this.ParameterManager.GetParameter(this.Device, indexId) ;
                if (parameter != null)
                {
                    params2632.Add(parameter) ;
                }
            }

            // With no known parameters nothing can match, so GetConnections is skipped.
            if (params2632.Count == 0)
            {
                return resultList ;
            }

            resultList.AddRange(this.GetConnections(params2632, connectionIndex)) ;

            return resultList ;
        }

        /// <summary>
        /// Runs the same search as the second half of GetConnectionsI2631, applied to object 10336
        /// with no extra entries.
        /// </summary>
        public IList<string> GetConnectionsI2860(int connectionIndex)
        {
            var resultList = new List<string>() ;
            
            if (this.lxdDevice == null || this.lxdDevice.ObjectList == null)
            {
                return resultList ;
            }

            LXDObject objectI2860 = this.lxdDevice.ObjectList.GetObject(10336) ;
            if (objectI2860 == null)
            {
                return resultList ;
            }

            if (!objectI2860.IsRecordObject)
            {
                return resultList ;
            }

            var params2860 = new List<IParameter>() ;
            foreach (LXDSingleRecordSubObject item in objectI2860.SubObjectRecord.SubObjects)
            {
                var indexId = new IndexId(10336, item.SubIndex) ;
                var parameter = this.ParameterManager.GetParameter(this.Device, indexId) ;
                if (parameter != null)
                {
                    params2860.Add(parameter) ;
                }
            }

            if (params2860.Count == 0)
            {
                return resultList ;
            }

            return this.GetConnections(params2860, connectionIndex) ;
        }

        /// <summary>
        /// Scans the whole cache and keeps the entries whose parameter id string is among the given
        /// parameters and whose value, as an integer, equals connectionIndex. For example, if two
        /// 9777 entries hold 5 and one holds 3, index 5 returns those two display names. Results
        /// follow the cache's enumeration order.
        /// </summary>
        private IList<string> GetConnections(IEnumerable<IParameter> parameters, int connectionIndex)
        {
            var resultList = new List<string>() ;

            // Parameters are matched by their id strings, not by object reference.
            var paramIDStrings = parameters.Select(o => o.Id.IdString).ToList() ;

            foreach (KeyValuePair<IndexId, IParameterValue> item in this.parametervaluesList)
            {
                IParameterValue value = item.Value ;
                if (value != null && paramIDStrings.Contains(value.Parameter.Id.IdString))
                {
                    if (Convert.ToInt32(value.Value) == connectionIndex)
                    {
                        resultList.Add(value.Parameter.DisplayName) ;
                    }
                }
            }

            return resultList ;
        }

        /// <summary>
        /// Drops everything up to and including the first colon and trims what remains, so "X:
        /// Start" becomes "Start". Text with no colon, or with a colon at position 0, is returned
        /// unchanged.
        /// </summary>
        public static string GetSortText(string parameterDisplayName)
        {
            int index = parameterDisplayName.IndexOf(':') ;
            if (index > 0)
            {
                parameterDisplayName = parameterDisplayName.Substring(index + 1).Trim() ;
            }

            return parameterDisplayName ;
        }
    }
}
