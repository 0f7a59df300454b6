/*
 * Keeps links between devices in which each device belongs to at most one link. AddDeviceLink
 * enforces this by removing any existing link of either device before adding the new one. Every
 * removal raises DeviceLinkRemoved and every addition raises DeviceLinkAdded. After StartUp, the
 * component listens for project elements being removed and drops the links of removed devices,
 * searching into removed folders. Lookups are linear scans over the list.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Implementations.ApplicationLogic
{
    /// <summary>
    /// Summary description for DeviceLinks.
    /// </summary>
    [Component]
    internal class DeviceLinks : IDeviceLinks, IComponent
    {
        #region Fields

        /// <summary>
        /// List of current links. Because AddDeviceLink clears old links first, a device appears in
        /// at most one entry, so the first match found by GetLink is the only one.
        /// </summary>
        private readonly List<DeviceLink> deviceLinks = new List<DeviceLink>();
        #endregion

        #region Properties

        /// <summary>
        /// Gets the project manager.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// The compatibility check runs first, so incompatible devices throw ApplicationException
        /// and leave the existing links unchanged. For example, with A-B linked, AddDeviceLink(B,
        /// C) removes A-B, raising DeviceLinkRemoved, then adds B-C, raising DeviceLinkAdded, and
        /// leaves A unlinked.
        /// </summary>
        public void AddDeviceLink(IDevice device1, IDevice device2)
        {
            if (!ApplicationLogic.AreDevicesCompatible(device1, device2))
            {
                throw new ApplicationException("Devices are not compatible");
            }

            DeviceLink link = GetLink(device1);
            if (link != null)
            {
                RemoveLink(link);
            }
            link = GetLink(device2);
            if (link != null)
            {
                RemoveLink(link);
            }
            deviceLinks.Add(new DeviceLink(device1, device2));
            OnDeviceLinkAdded(new DeviceLinksEventArgs(device1, device2));
        }

        /// <summary>
        /// Calling this for an unlinked device is a no-op, because GetLink returns null and the
        /// private RemoveLink ignores null.
        /// </summary>
        public void RemoveLink(IDevice device)
        {
            DeviceLink link = GetLink(device);
            RemoveLink(link);
        }

        private DeviceLink GetLink(IDevice device)
        {
            foreach (var link in deviceLinks)
            {
                if (link.Contains(device))
                {
                    return link;
                }
            }
            return null;
        }

        /// <summary>
        /// The removed event carries both devices of the removed link, whichever device triggered
        /// the removal.
        /// </summary>
        private void RemoveLink(DeviceLink link)
        {
            if (link != null)
            {
                deviceLinks.Remove(link);
                OnDeviceLinkRemoved(new DeviceLinksEventArgs(link.Device1, link.Device2));
            }
        }

        /// <summary>
        /// This event is fired when linking devices.
        /// </summary>
        public event EventHandler<DeviceLinksEventArgs> DeviceLinkAdded;

        /// <summary>
        /// This event is fired when unlinking devices.
        /// </summary>
        public event EventHandler<DeviceLinksEventArgs> DeviceLinkRemoved;

        /// <summary>
        /// Raises the DeviceLinkAdded event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDeviceLinkAdded(DeviceLinksEventArgs e)
        {
            DeviceLinkAdded?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the DeviceLinkRemoved event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDeviceLinkRemoved(DeviceLinksEventArgs e)
        {
            DeviceLinkRemoved?.Invoke(this, e);
        }

        /// <summary>
        /// Determines if the given device is linked.
        /// </summary>
        public bool HasLink(IDevice device)
        {
            foreach (var link in deviceLinks)
            {
                if (link.Contains(device))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Retrieves the device linked to given device.
        /// </summary>
        public IDevice GetLinkedDevice(IDevice device)
        {
            foreach (var link in deviceLinks)
            {
                if (link.Contains(device))
                {
                    return link.GetLinkedDevice(device);
                }
            }
            return null;
        }

        /// <summary>
        /// Starts the component.
        /// </summary>
        public void StartUp()
        {
            // Injection and the project subscription happen only once SystemManager is
            // initialized. Otherwise the dependencies stay as the container set them, and links
            // are not cleaned up when project elements are removed.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
                ProjectManager.ProjectElementsRemoved += ProjectManagerOnProjectElementsRemoved;
            }
        }

        /// <summary>
        /// Gathers the affected links first and removes them afterwards. Removing from deviceLinks
        /// while iterating over it would invalidate the foreach enumerator.
        /// </summary>
        private void ProjectManagerOnProjectElementsRemoved(object sender,
                                                            ProjectElementsEventArgs projectElementsEventArgs)
        {
            foreach (DeviceLink link in GetRemovableLinks(projectElementsEventArgs.ProjectElements))
            {
                RemoveLink(link);
            }
        }

        /// <summary>
        /// An element is checked both as a device and as a folder. Folder contents are fetched from
        /// the project manager and searched recursively, so links of devices nested at any depth
        /// are collected.
        /// </summary>
        private IEnumerable<DeviceLink> GetRemovableLinks(IEnumerable<IProjectElement> projectElements)
        {
            var links = new List<DeviceLink>();
            foreach (IProjectElement projectElement in projectElements)
            {
                var device = projectElement as IDevice;
                if (device != null)
                {
                    foreach (DeviceLink link in deviceLinks)
                    {
                        if (link.Contains(device) && !links.Contains(link))
                        {
                            links.Add(link);
                        }
                    }
                }

                var folder = projectElement as IFolder;
                if (folder != null)
                {
                    links.AddRange(GetRemovableLinks(ProjectManager.GetElements(folder)));
                }
            }
            return links;
        }

        #endregion
    }
}
