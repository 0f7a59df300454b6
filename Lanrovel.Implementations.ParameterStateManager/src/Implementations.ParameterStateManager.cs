/*
 * Tracks, per device, whether its parameter set has been saved since the last online parameter
 * write, and asks for a save when unsaved devices are checked. StartUp subscribes two handlers: a
 * successful online write of a downloadable parameter marks the owning device unsaved, and a
 * successful parameter-set save marks it saved. Both handlers then raise
 * ParametersSavedStateChanged. The flag lives in a per-device ParameterStateDataElement, which is
 * fetched through the project manager, so every query reads the same stored value. Until StartUp
 * is called, nothing changes the flags.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ParameterStateManager;
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IComponent = Lanrovel.Engineering.IComponent;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Action;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.ParameterStateManager
{
    /// <summary>
    /// Implementation of IParameterStateManager service
    /// </summary>
    [Component]
    public class ParameterStateComponent : IParameterStateManager, IComponent
    {
        /// <summary>
        /// Backing delegate for the explicit ParametersSavedStateChanged event, so
        /// FireParametersSavedStateChangedEvent can invoke the subscribers directly.
        /// </summary>
        private EventHandler<ParametersSavedStateChangedEventArgs> parametersSavedStateChangedHandler;

        private IApplicationLogic applicationLogic;
        [Dependency]
        public IApplicationLogic ApplicationLogic
        {
            get
            {
                // When the field is still unset, services are injected into this instance first,
                // and the field is returned as injection leaves it. The other two dependency
                // getters follow the same pattern.
                if (this.applicationLogic == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.applicationLogic;
            }
            set { this.applicationLogic = value; }
        }

        private IParameterManager parameterManager;
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (this.parameterManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.parameterManager;
            }
            set { this.parameterManager = value; }
        }

        private IDeviceManager deviceManager;
        [Dependency]
        public IDeviceManager DeviceManager
        {
            get
            {
                if (this.deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.deviceManager;
            }
            set { this.deviceManager = value; }
        }

        public bool? GetParametersSavedState(IDevice device)
        {
            return GetParametersSavedState(new List<IDevice>() { device });
        }

        /// <summary>
        /// A device whose flag is null counts as unknown and is skipped. The result is null if
        /// every device is unknown or the list is empty, false as soon as any device reports false,
        /// and otherwise true. For example, [null, true, false] gives false, [null, true] gives
        /// true and [null] gives null.
        /// </summary>
        public bool? GetParametersSavedState(IEnumerable<IDevice> devices)
        {
            bool? parameterSetSavedState = null;
            foreach (IDevice device in devices)
            {
                ParameterStateDataElement dataElement = ParameterStateDataElement.GetInstance(device);
                if (dataElement.ParametersSaved != null)
                {
                    parameterSetSavedState = dataElement.ParametersSaved;
                    // One unsaved device makes the whole set unsaved, so later devices cannot
                    // change the result.
                    if (!parameterSetSavedState.Value)
                        break;
                }
            }
            return parameterSetSavedState;
        }

        /// <summary>
        /// Returns true when nothing needs saving or the save request was not cancelled. Returns
        /// false only when a subscriber to ParameterSetSaveRequest cancels it.
        /// </summary>
        public bool CheckParametersSavedState(IEnumerable<IDevice> devices)
        {
            List<IDevice> devicesNotSaved = new List<IDevice>();
            var saveParameterSet = SystemManager.GetService<ISaveParameterSet>();

            foreach (IDevice device in devices)
            {
                ParameterStateDataElement dataElement = ParameterStateDataElement.GetInstance(device);
                // Only devices explicitly flagged unsaved and reported savable by
                // ISaveParameterSet are collected. Unknown (null) devices never trigger a request.
                if (dataElement.ParametersSaved != null && !dataElement.ParametersSaved.Value && saveParameterSet.CanSaveParameterSet(device))
                {
                    devicesNotSaved.Add(device);
                }
            }

            if(devicesNotSaved.Count > 0)
                return OnParametersetSaveRequest(devicesNotSaved);

            return true;
        }

        public event EventHandler<ParametersSavedStateChangedEventArgs> ParametersSavedStateChanged
        {
            add
            {
                this.parametersSavedStateChangedHandler += value;
            }
            remove
            {
                this.parametersSavedStateChangedHandler -= value;
            }
        }

        public event EventHandler<ParametersetSaveRequestEventArgs> ParameterSetSaveRequest;

        private void FireParametersSavedStateChangedEvent(IEnumerable<IDevice> devices, bool state)
        {
            // Any exception thrown by a subscriber is caught and discarded, so raising the event
            // never propagates a failure back to the save or write handlers.
            try
            {
                if (this.parametersSavedStateChangedHandler != null)
                {
                    this.parametersSavedStateChangedHandler(this, new ParametersSavedStateChangedEventArgs() { Devices = devices, ParameterSetSavedState = state });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each service is checked for null before subscribing, so a missing service simply leaves
        /// its half of the tracking inactive.
        /// </summary>
        public void StartUp()
        {
            // ParameterOnlineValueWritten
            var parameterManagerEvents = SystemManager.GetService<IParameterManagerEvents>();
            if (parameterManagerEvents != null)
            {
                parameterManagerEvents.ParameterOnlineValueWritten += parameterManagerEvents_ParameterOnlineValueWritten;
            }
            var saveParameterSet = SystemManager.GetService<ISaveParameterSet>();
            if (saveParameterSet != null)
            {
                saveParameterSet.SaveParameterSetFinished += saveParameterSet_SaveParameterSetFinished;
            }
        }
        
        private void saveParameterSet_SaveParameterSetFinished(object sender, SaveParameterSetFinishedEventArgs e)
        {
            // A failed save leaves the stored flag and listeners untouched.
            if(e.Success)
            {
                ParameterStateDataElement.GetInstance(e.Device).ParametersSaved = true;
                FireParametersSavedStateChangedEvent(new List<IDevice>() { e.Device }, true);
            }
        }

        private void parameterManagerEvents_ParameterOnlineValueWritten(object sender, ParameterResultEventArgs e)
        {
            //no error occurred
            if (!e.ParameterResult.HasError)
            {
                // Writes to non-downloadable parameters, or to parameters with no resolvable
                // device, do not affect the saved state.
                if (!e.ParameterResult.Parameter.Attributes.IsDownloadable())
                    return;
                IDevice device = ParameterManager.GetDevice(e.ParameterResult.Parameter);
                if (device == null)
                    return;
                ParameterStateDataElement.GetInstance(device).ParametersSaved = false;
                FireParametersSavedStateChangedEvent(new List<IDevice>() { device }, false);
            }
        }

        /// <summary>
        /// Outside interactive execution, no request is raised and the check always passes.
        /// </summary>
        private bool OnParametersetSaveRequest(IEnumerable<IDevice> devices)
        {
            // Event is only applicable in Interactive mode
            if (SystemManager.GetService<IActionManager>().ExecutionLevel != ActionManagerExecutionLevel.Interactive)
            {
                return true;
            }
            else
            {
                // With no subscriber, or a subscriber that leaves Cancel unset, the request counts
                // as accepted.
                if (ParameterSetSaveRequest != null)
                {
                    var parametersetSaveRequestEventArgs = new ParametersetSaveRequestEventArgs(new ReadOnlyCollection<IDevice>(devices));
                    ParameterSetSaveRequest(this, parametersetSaveRequestEventArgs);
                    if(parametersetSaveRequestEventArgs.Cancel)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }

    /// <summary>
    /// Per-device storage of the saved flag, held by the project manager as a data element of the
    /// device.
    /// </summary>
    internal class ParameterStateDataElement : IDataElement
    {
        public static ParameterStateDataElement GetInstance(IDevice device)
        {
            return SystemManager.GetService<IProjectManager>().GetDataElement<ParameterStateDataElement>(device);
        }

        public ParameterStateDataElement()
        {
            // Null means the saved state is not yet known for this device, which the queries above
            // treat as neither saved nor unsaved.
            ParametersSaved = null;
        }

        #region IDataElement Implementation

        public void Initialize(IProjectElement projectElement)
        {
        }

        /// <summary>
        /// True after a successful save, false after a successful online write of a downloadable
        /// parameter.
        /// </summary>
        public bool? ParametersSaved { get; set; }

        #endregion
    }
}
