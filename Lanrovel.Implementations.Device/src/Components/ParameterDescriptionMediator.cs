using System;
using System.Collections.Generic;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Device.Description;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Provides access to 'ParameterGroups'.
    /// </summary>
    [Component]
    internal class ParameterDescriptionMediator : IParameterDescriptionMediator
    {
        #region - Initialization/Termination -

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ParameterDescriptionMediator()
        {
            // get tracing or create noop instance if tracing not enabled
            tracing = SystemManager.GetTracing(this);
        }

        #endregion - Initialization/Termination -

        #region - IParameterDescriptionMediator implementation -

        /// <summary>
        /// Returns the members of the <see cref="LXDParameterGroup"/> with the given name and its associated <see cref="IDeviceDescription"/>
        /// </summary>
        /// <param name="deviceDescription">The device description.</param>
        /// <param name="parameterGroupName">The parameter group name.</param>
        /// <returns>The 'ParameterGroup' members; empty object, if the 'ParameterGroup'
        /// cannot be found using the given name.</returns>
        /// <exception cref="InvalidOperationException">
        /// If <see cref="IDeviceDescription"/> object is already disposed.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// deviceDescription or parameterGroupName is null.
        /// </exception>
        public ReadOnlyCollection<ParameterId> GetParameterGroupMemberIds(IDeviceDescription deviceDescription, string parameterGroupName)
        {
            List<ParameterId> parameterIds = new List<ParameterId>();

            tracing.EnterService(deviceDescription, parameterGroupName);

            if (deviceDescription == null)
            {
                throw new ArgumentNullException("deviceDescription");
            }

            if (parameterGroupName == null)
            {
                throw new ArgumentNullException("parameterGroupName");
            }

            // Other description kinds yield an empty collection, not an exception.
            if (deviceDescription is LxdDeviceDescription lxdDescription )
            {
                if (lxdDescription.IsPreview)
                {
                    // A preview description must be resolved before its parameter groups can be
                    // read.
                    lxdDescription.ResolvePreview();
                }

                // collect all parameters of the parameter group
                LXDParameterGroup lxdParameterGroup = lxdDescription.GetParameterGroup(parameterGroupName);
                if (lxdParameterGroup != null)
                {
                    // Code references come first, then object references, so the result keeps that
                    // order.
                    foreach (LXDCodeRef code in lxdParameterGroup.Codes)
                    {
                        // Codes map to CodeId (number, subcode), while objects map to IndexId
                        // (index, subindex).
                        parameterIds.Add(new CodeId(code.Number, code.SubCode));
                    }

                    foreach (LXDObjectRef obj in lxdParameterGroup.Objects)
                    {
                        parameterIds.Add(new IndexId(obj.Index, obj.SubIndex));
                    }
                }
            }

            tracing.LeaveService(parameterIds);

            return new ReadOnlyCollection<ParameterId>(parameterIds);
        }

        #endregion - IParameterDescriptionMediator implementation -

        #region - Private interface -

        private readonly ITracing tracing;

        #endregion - Private interface -
    }
}
