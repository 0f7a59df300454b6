using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Navigator;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Implementations.Navigator
{
    [Component]
    internal class Navigator : INavigator, IComponent
    {
        #region Fields

        private readonly ITracing tracing;

        private INavigationControl currentNavigationControl;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Constructs an instance of the <see cref="Navigator"/> class.
        /// </summary>
        public Navigator()
        {
            // Tracing is obtained in the constructor, so it is available before StartUp runs.
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region IComponent implementation

        /// <summary>
        /// Does some startup actions.
        /// </summary>
        public void StartUp()
        {
            // Dependencies are injected here rather than in the constructor, so the injected
            // properties are unset until StartUp has run.
            SystemManager.InjectServices(this);
        }

        #endregion

        #region INavigator implementation

        /// <summary>
        /// Gets the selected elements.
        /// </summary>
        /// <value>
        /// The selected elements.
        /// </value>
        public ReadOnlyCollection<IProjectElement> SelectedElements
        {
            get
            {
                this.tracing.EnterService();

                var elements = new List<IProjectElement>();

                // Without a registered control, the selection is empty rather than null.
                if (this.currentNavigationControl != null)
                {
                    elements.AddRange(this.currentNavigationControl.SelectedElements);
                }

                this.tracing.LeaveService(elements);

                // The selection is copied into a new list. Callers get a snapshot that does not
                // follow later selection changes.
                return new ReadOnlyCollection<IProjectElement>(elements);
            }
        }

        /// <summary>
        /// Gets the display text of the specified project element.
        /// </summary>
        /// <param name="element">
        /// The project element.<br/>
        /// Must not be <c>null</c>.
        /// </param>
        /// <returns>
        /// The display text of the specified project element.
        /// </returns>
        public string GetDisplayText(IProjectElement element)
        {
            this.tracing.EnterService(element);

            // The element is dereferenced before anything else, so a null element throws here. The
            // control's text is used only when it is neither null nor empty, otherwise DisplayName
            // is kept.
            var text = element.DisplayName;

            if (this.currentNavigationControl != null)
            {
                var customizedText = this.currentNavigationControl.GetDisplayText(element);

                if (!string.IsNullOrEmpty(customizedText))
                {
                    text = customizedText;
                }
            }            
            return text;
        }


        /// <summary>
        /// Gets a sorted collection of elements for the given parent element.
        /// </summary>
        /// <param name="parent">The parent element for which the elements should be retrieved and sorted.</param>
        /// <returns>
        /// A sorted collection of elements for the given parent element.
        /// </returns>
        public IList<IProjectElement> GetSortedElements(IProjectElement parent)
        {
            this.tracing.EnterService();

            IList<IProjectElement> elements;
            if (this.currentNavigationControl != null)
            {
                // The control's list is returned as is and is not copied.
                elements = this.currentNavigationControl.GetSortedElements(parent);
            }
            else
            {
                // With no control, callers get a new empty list instead of null.
                elements = new List<IProjectElement>();
            }
            this.tracing.LeaveService(elements);

            return elements;
        }

        /// <summary>
        /// Gets selected devices.
        /// </summary>
        /// <value>
        /// Selected devices.
        /// </value>
        public ReadOnlyCollection<IDevice> SelectedDevices
        {
            get
            {
                this.tracing.EnterService();

                var devices = new List<IDevice>();
                // Online devices come first, then offline ones, and the result keeps that order.
                devices.AddRange(this.SelectedOnlineDevices);
                devices.AddRange(this.SelectedOfflineDevices);

                this.tracing.LeaveService(devices);

                return new ReadOnlyCollection<IDevice>(devices);
            }
        }

        /// <summary>
        /// Gets the selected online devices.
        /// </summary>
        /// <value>
        /// The selected online devices.
        /// </value>
        public ReadOnlyCollection<IDevice> SelectedOnlineDevices
        {
            get
            {
                this.tracing.EnterService();

                var devices = new List<IDevice>();

                if (this.currentNavigationControl != null)
                {
                    foreach (var element in this.currentNavigationControl.SelectedElements)
                    {
                        var device = element as IDevice;
                        
                        // A device counts as online whenever its state is anything other than
                        // Disconnected, so every intermediate state lands here. Together with the
                        // offline check, each directly selected device falls into exactly one of
                        // the two lists.
                        if (device != null && !devices.Contains(device) && this.ConnectionManager.GetConnectionState(device) != ConnectionState.Disconnected)
                        {
                            devices.Add(device);
                        }

                        var folder = element as IOnlineFolder;
                        if (folder != null)
                        {
                            // Devices under an online folder are taken from the project tree as
                            // returned, without a connection-state test of their own.
                            devices.AddRange(this.GetIncludedDevices(folder));
                        }
                    }
                }

                this.tracing.LeaveService(devices);

                return new ReadOnlyCollection<IDevice>(devices);
            }
        }

        /// <summary>
        /// Gets the selected offline devices.
        /// </summary>
        /// <value>
        /// The selected offline devices.
        /// </value>
        public ReadOnlyCollection<IDevice> SelectedOfflineDevices
        {
            get
            {
                this.tracing.EnterService();

                var devices = new List<IDevice>();

                if (this.currentNavigationControl != null)
                {
                    foreach (var element in this.currentNavigationControl.SelectedElements)
                    {
                        var device = element as IDevice;

                        // This is the exact complement of the online test, so a directly selected
                        // device is never left out of both lists.
                        if (device != null && !devices.Contains(device) && this.ConnectionManager.GetConnectionState(device) == ConnectionState.Disconnected)
                        {
                            devices.Add(device);
                        }

                        var folder = element as IOfflineFolder;
                        if (folder != null)
                        {
                            // Devices under an offline folder are taken from the project tree as
                            // returned, without a connection-state test of their own.
                            devices.AddRange(this.GetIncludedDevices(folder));
                        }
                    }
                }

                this.tracing.LeaveService(devices);

                return new ReadOnlyCollection<IDevice>(devices);
            }
        }

        /// <summary>
        /// Selects the specified project element.
        /// </summary>
        /// <param name="element">
        /// The element.
        /// </param>
        public void SelectElement(IProjectElement element)
        {
            this.tracing.EnterService();

            if (this.currentNavigationControl != null)
            {
                // A single element is wrapped in a one-element array so that the control gets one
                // selection call for both overloads.
                this.currentNavigationControl.SelectElements(new[] { element });
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Selects the specified project elements.
        /// </summary>
        /// <param name="elements">
        /// The elements.<br/>
        /// </param>
        public void SelectElements(IEnumerable<IProjectElement> elements)
        {
            this.tracing.EnterService();

            if (this.currentNavigationControl != null)
            {
                // The enumerable is passed on unchanged. Without a control, the request is
                // silently dropped.
                this.currentNavigationControl.SelectElements(elements);
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Occurs when the selection has been changed.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChanged;

        /// <summary>
        /// Occurs when the display texts of the project elements changed.
        /// </summary>
        public event EventHandler DisplayTextsChanged;

        protected virtual void OnDisplayTextsChanged()
        {
            // The null-conditional call makes raising with no subscribers a no-op.
            this.DisplayTextsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Registers the specified navigation control.
        /// </summary>
        /// <param name="navigationControl">
        /// The navigation control.<br/>
        /// Must not be <c>null</c>.
        /// </param>
        public void Register(INavigationControl navigationControl)
        {
            this.tracing.EnterService(navigationControl);

            // The null check comes after the entry trace, so the rejected call is still traced.
            if (navigationControl == null)
            {
                throw new ArgumentNullException("navigationControl");
            }

            // If there is another navigation control active, then it'll be deactivated now.
            if (this.currentNavigationControl != null)
            {
                this.currentNavigationControl.SelectionChanged -= this.NavigationControl_SelectionChanged;
                this.currentNavigationControl.DisplayTextsChanged -= this.NavigationControlOnDisplayTextsChanged;
            }

            // The handlers are attached only after the field points to the new control. Events
            // raised from then on come from the control whose selection the properties read.
            this.currentNavigationControl = navigationControl;
            this.currentNavigationControl.SelectionChanged += this.NavigationControl_SelectionChanged;
            this.currentNavigationControl.DisplayTextsChanged += this.NavigationControlOnDisplayTextsChanged;

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Unregisters the specified navigation control.
        /// </summary>
        /// <param name="navigationControl">
        /// The navigation control.<br/>
        /// Must not be <c>null</c>.
        /// </param>
        public void Unregister(INavigationControl navigationControl)
        {
            this.tracing.EnterService(navigationControl);

            if (navigationControl == null)
            {
                throw new ArgumentNullException("navigationControl");
            }

            // Unregistering a control that is not the current one is ignored, and the active
            // control stays subscribed.
            if (navigationControl == this.currentNavigationControl)
            {
                this.currentNavigationControl.SelectionChanged -= this.NavigationControl_SelectionChanged;
                this.currentNavigationControl.DisplayTextsChanged -= this.NavigationControlOnDisplayTextsChanged;
                // After this, every query falls back to its empty or default result until another
                // control registers.
                this.currentNavigationControl = null;
            }

            this.tracing.LeaveService();
        }

        #endregion

        #region Event handlers

        private void NavigationControl_SelectionChanged(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

			// Invoke the event if there are subscribers
			this.SelectionChanged?.Invoke(this, e);

			this.tracing.LeaveMethod();
        }

        #endregion

        #region utility

        /// <summary>
        /// Unity fills this property. It must be set before any of the device properties are read,
        /// because they query connection states through it.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// This walks the tree depth first and recurses into every child, not only folders, so
        /// devices nested at any depth are found. An element without children yields an empty list.
        /// The duplicate check covers only what this call has added, not the lists returned by
        /// deeper calls.
        /// </summary>
        private IEnumerable<IDevice> GetIncludedDevices(IProjectElement folder)
        {
            this.tracing.EnterMethod(folder);

            var deviceList = new List<IDevice>();

            foreach (var element in this.ProjectManager.GetElements(folder))
            {
                var device = element as IDevice;
                if (device != null && !deviceList.Contains(device))
                {
                    deviceList.Add(device);
                }

                deviceList.AddRange(this.GetIncludedDevices(element));
            }

            this.tracing.LeaveMethod(deviceList);

            return deviceList;
        }

        #endregion

        /// <summary>
        /// Unity fills this property. It is needed for folder expansion in the device properties.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        private void NavigationControlOnDisplayTextsChanged(object sender, EventArgs eventArgs)
        {
            this.OnDisplayTextsChanged();
        }
    }
}
