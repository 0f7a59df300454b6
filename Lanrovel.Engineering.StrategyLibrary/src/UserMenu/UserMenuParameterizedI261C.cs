/*
 * Builds a device's user menu from object 0x261C in its device description. Every entry of that
 * object except subindex 0 is read from the device, and each nonzero value is decoded into the
 * index and subindex of one menu parameter. Entries are visited in the order the description lists
 * them, and the resulting ids keep that order. ConvertParameterValue is virtual, so a derived
 * strategy can decode entries differently or into several ids; ReadUserMenu adds whatever it
 * returns and skips null.
 */
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.UserMenu;
using DorsaVo;
using Unity;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Engineering.StrategyLibrary.UserMenu
{
    [StrategyComponent]
    public class UserMenuParameterizedI261C : IUserMenu, IDeviceStrategy
    {
        /// <summary>
        /// Index of the description object whose entries hold the menu.
        /// </summary>
        private const int UserMenuParameter = 0x261C;

        #region Dependencies

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        [Dependency]
        public ILxdDescriptionManager DescriptionManager { get; set; }

        #endregion

        #region IDeviceStrategy Members

        public IDevice Device { get; set; }

        #endregion

        #region IUserMenuStrategy Members

        public ReadOnlyCollection<ParameterId> ReadUserMenu()
        {
            List<ParameterId> parameterIds = new List<ParameterId>();
            LXDObjectList lxdObjectList = DescriptionManager.GetLxd(Device).ObjectList;
            // A missing object list or object yields an empty menu rather than null.
            if (lxdObjectList != null)
            {
                LXDObject umObject = lxdObjectList.GetObject(UserMenuParameter);
                if (umObject != null)
                {
                    // The record and array checks are independent, each with its own loop over its
                    // own sub-object collection.
                    if (umObject.IsRecordObject)
                    {
                        foreach (LXDSingleRecordSubObject subObject in umObject.SubObjectRecord.SubObjects)
                        {
                            // Subindex 0 is skipped and never turned into a menu entry.
                            if (subObject.SubIndex != 0)
                            {
                                IndexId id = new IndexId(umObject.Index, subObject.SubIndex);
                                IParameter parameter = ParameterManager.GetParameter(Device, id);
                                // ConvertParameterValue returns null for a null parameter, so such
                                // slots add nothing.
                                IEnumerable<ParameterId> ids = ConvertParameterValue(parameter);
                                if (ids != null)
                                {
                                    foreach (ParameterId pid in ids)
                                    {
                                        parameterIds.Add(pid);
                                    }
                                }
                            }
                        }
                    }

                    // Same handling as the record branch, applied to the array's sub-objects.
                    if (umObject.IsArrayObject)
                    {
                        foreach (LXDSingleArraySubObject subObject in umObject.SubObjectArray.SubObjects)
                        {
                            if (subObject.SubIndex != 0)
                            {
                                IndexId id = new IndexId(umObject.Index, subObject.SubIndex);
                                IParameter parameter = ParameterManager.GetParameter(Device, id);
                                IEnumerable<ParameterId> ids = ConvertParameterValue(parameter);
                                if (ids != null)
                                {
                                    foreach (ParameterId pid in ids)
                                    {
                                        parameterIds.Add(pid);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Empty when nothing was decoded; never null.
            return new ReadOnlyCollection<ParameterId>(parameterIds);
        }

        public bool RefreshUserMenuOnShow
        {
            get
            {
                // Tells the caller to read the menu anew each time it is shown, rather than reuse
                // an earlier result.
                return true;
            }
        }

        #endregion

        #region protected virtual members

        /// <summary>
        /// Converts the value of a parameter that address an object into a enumerable containing one id representing the secondary index
        /// </summary>
        /// <param name="parameter">The parameter to read from the drive </param>
        /// <returns>The converted id or null if the parameter value is invalid</returns>
        protected virtual IEnumerable<ParameterId> ConvertParameterValue(IParameter parameter)
        {
            if (parameter == null)
            {
                return null;
            }

            // The value is read through the parameter manager on every call; a read error leaves
            // the slot empty.
            IParameterResult parameterResult = ParameterManager.Read(parameter);
            if (parameterResult.HasError)
            {
                return null;
            }

            // A missing value is treated like an empty slot.
            if (parameterResult.ParameterValue == null || parameterResult.ParameterValue.Value == null)
            {
                return null;
            }

            // Convert.ToUInt32 throws for values outside the uint range or strings that do not
            // parse, and nothing here catches that.
            uint val = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // A value of 0 marks an unused slot.
            if (val == 0)
            {
                return null;
            }

            // The high 16 bits give the index and bits 8 to 15 the subindex; the low byte is
            // ignored. For example, 0x20010300 gives index 0x2001, subindex 3.
            int menuIndex = Convert.ToInt32(val >> 16);
            int menuSubIndex = Convert.ToInt32((val & 0xFF00) >> 8);

            List<ParameterId> parameterIds = new List<ParameterId>();
            // A single id here; overrides may return more.
            parameterIds.Add(new IndexId(menuIndex, menuSubIndex));
            return parameterIds;
        }

        #endregion
    }
}
