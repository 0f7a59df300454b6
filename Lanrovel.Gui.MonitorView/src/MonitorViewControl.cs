/*
 * Shows up to eight parameter value views side by side for the single device selected in the
 * navigator, padding unused slots with placeholders that accept dragged parameters. UpdateView
 * rebuilds the views from the monitor window manager's saved list for that device, or from the
 * list carried by an UpdateMonitorWindow event, then calls LayoutView and syncs subscriptions.
 * Values arrive through Notify, which sets each matching view's text and colour mode.
 * Subscriptions are diffed against subscribedParameters and are dropped entirely while
 * communication is suspended, which is the starting state. Services are injected lazily by the
 * property getters, and resizes reach LayoutView through the designer's 500 ms timer.
 */
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.MonitorWindowManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.MonitorWindowManager;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.MonitorView
{
    public sealed partial class MonitorViewControl : UserControl, IParameterSubscriber
    {
        /// <summary>
        /// Caps the number of views, placeholders included; when a device is selected, UpdateView
        /// pads the strip up to this count.
        /// </summary>
        private const int MaxMonitorWindows = 8;

        /// <summary>
        /// Holds the views in left-to-right order; each view's Tag is its IParameter, or null for a
        /// placeholder.
        /// </summary>
        private readonly List<ParameterTextView> parameterViews = new List<ParameterTextView>();

        /// <summary>
        /// Guards UpdateView against re-entry. For example, the Navigator getter can inject
        /// services, and the injected setter calls UpdateView again.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Starts true, so nothing is subscribed until ResumeCommunication is called.
        /// </summary>
        private bool communicationSuspended = true;
        private IConnectionManager connectionManager;
        private INavigator navigator;

        private IMonitorWindowManager monitorWindowManager;

        /// <summary>
        /// Mirrors what this control has subscribed with the parameter manager, so
        /// UpdateParameterSubscription can subscribe and unsubscribe only the difference.
        /// </summary>
        private readonly List<IParameter> subscribedParameters = new List<IParameter>();
        private IParameterManager parameterManager;

        /// <summary>
        /// Set at most once, by UpdateParameterSubscription, and nothing in this class clears it,
        /// so the full resubscribe cycle there runs at most once per instance.
        /// </summary>
        private bool reSubscribed;

        /// <summary>
        /// Pixel width that LayoutView gives each minimized view.
        /// </summary>
        private const int MinimizedControlWidth = 16;

        public MonitorViewControl()
        {
            InitializeComponent();
            if (SystemManager.IsInitialized)
            {
                connectionManager = SystemManager.GetService<IConnectionManager>();
                connectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
            }

            // Offline until UpdateView reads the selected device's connection state.
            DisplayMode = DisplayMode.Offline;

            // Reading the getters may inject the services; the view is only built once both the
            // navigator and the window manager are available.
            if (Navigator != null && MonitorWindowManager != null) UpdateView();

            // The handler clears the local mirror and unsubscribes everything before rebuilding
            // from the event's parameters. As a result, UpdateParameterSubscription treats every
            // shown parameter as new and subscribes it again.
            if (MonitorWindowManager != null)
                MonitorWindowManager.UpdateMonitorWindow += (sender, e) =>
                {
                    subscribedParameters.Clear();
                    ParameterManager.Unsubscribe(this);
                    UpdateView(e);
                };
        }

        [Dependency]
        public INavigator Navigator
        {
            // Lazily asks SystemManager to inject this control's dependencies on first access,
            // provided the system is initialized.
            get
            {
                if (navigator == null && SystemManager.IsInitialized) SystemManager.InjectServices(this);
                return navigator;
            }

            // Moves the SelectionChanged handler from the old navigator to the new one, so only
            // one navigator drives rebuilds, then rebuilds the view for the current selection.
            set
            {
                if (navigator != null) navigator.SelectionChanged -= Navigator_SelectionChanged;
                navigator = value;
                if (navigator != null) navigator.SelectionChanged += Navigator_SelectionChanged;
                UpdateView();
            }
        }

        [Dependency]
        public IMonitorWindowManager MonitorWindowManager
        {
            get
            {
                if (monitorWindowManager == null && SystemManager.IsInitialized) SystemManager.InjectServices(this);
                return monitorWindowManager;
            }
            set { monitorWindowManager = value; }
        }

        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null && SystemManager.IsInitialized) SystemManager.InjectServices(this);
                return parameterManager;
            }
            set { parameterManager = value; }
        }

        private DisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Reacts only when exactly one element is selected and it is the device whose state
        /// changed. It then recolours only the placeholder views; views bound to a parameter get
        /// their mode from Notify instead.
        /// </summary>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            IDevice device = null;
            if (Navigator.SelectedElements.Count == 1) device = Navigator.SelectedElements[0] as IDevice;
            if (e.Device != device) return;

            var connectionState = connectionManager.GetConnectionState(device);

            foreach (var parameterView in parameterViews)
            {
                if (parameterView.Tag != null) continue;
                if (connectionState == ConnectionState.Error)
                    parameterView.DisplayMode = DisplayMode.Error;
                else if (connectionState == ConnectionState.Online)
                    parameterView.DisplayMode = DisplayMode.Online;
                else
                    parameterView.DisplayMode = DisplayMode.Offline;
            }
        }

        /// <summary>
        /// Clears every subscription, so no further Notify calls are requested for the shown
        /// parameters.
        /// </summary>
        public void SuspendCommunication()
        {
            communicationSuspended = true;
            UpdateParameterSubscription();
        }

        /// <summary>
        /// Subscribes the parameters currently shown in the views.
        /// </summary>
        public void ResumeCommunication()
        {
            communicationSuspended = false;
            UpdateParameterSubscription();
        }

        /// <summary>
        /// Unsubscribes parameters that are no longer shown and subscribes newly shown ones. For
        /// example, with {A,B} subscribed and {B,C} in view, A is unsubscribed and C is subscribed.
        /// Subscribe is called even when the new list is empty.
        /// </summary>
        private void UpdateParameterSubscription()
        {
            if (communicationSuspended)
            {
                subscribedParameters.Clear();
                ParameterManager.Unsubscribe(this);
                return;
            }

            var parametersInView = GetParametersInView();

            var parametersToRemove = subscribedParameters.Where(parameter => !parametersInView.Contains(parameter))
                .ToList();
            foreach (var parameter in parametersToRemove) subscribedParameters.Remove(parameter);
            ParameterManager.Unsubscribe(this, parametersToRemove);

            var newParameters = new List<IParameter>();
            foreach (var parameter in parametersInView.Where(parameter => !subscribedParameters.Contains(parameter)))
            {
                newParameters.Add(parameter);
                subscribedParameters.Add(parameter);
            }

            ParameterManager.Subscribe(this, newParameters);

            // When nothing new was subscribed but parameters are shown and the control is offline,
            // it runs one full unsubscribe/subscribe cycle over all shown parameters.
            if (newParameters.Count == 0 && parametersInView.Count > 0 && DisplayMode == DisplayMode.Offline &&
                !reSubscribed)
            {
                ParameterManager.Unsubscribe(this, parametersInView);
                ParameterManager.Subscribe(this, parametersInView);
                reSubscribed = true;
            }
        }

        /// <summary>
        /// Placeholder views have null tags, which OfType drops. A parameter shown in two views
        /// appears twice.
        /// </summary>
        private List<IParameter> GetParametersInView()
        {
            return (from ptv in parameterViews select ptv.Tag).OfType<IParameter>().ToList();
        }

        private void UpdateView(UpdateMonitorEventArgs par = null)
        {
            if (isUpdating) return;
            isUpdating = true;

            try
            {
                // Saves the layout of the views about to be discarded, under the device of their
                // first parameter. That way the previous device's layout survives a selection
                // change.
                StoreMonitorConfiguration();

                Controls.Clear();

                // Detaches the button handlers before disposing each view, so the discarded views
                // no longer reference this control.
                foreach (var parameterView in parameterViews)
                {
                    parameterView.ReduceButtonClicked -= ReduceButtonClicked;
                    parameterView.EnlargeButtonClicked -= EnlargeButtonClicked;
                    parameterView.Dispose();
                }

                parameterViews.Clear();

                // Leaves the control empty if a service is missing; the finally block still clears
                // the guard.
                if (Navigator == null) return;
                if (MonitorWindowManager == null) return;

                IDevice device = null;
                // A device is used only when exactly one element is selected. With no device, no
                // views are created, but the list is still stored, laid out and synced.
                if (Navigator.SelectedElements.Count == 1) device = Navigator.SelectedElements[0] as IDevice;

                if (device != null)
                {
                    DisplayMode = DisplayMode.Offline;
                    if (connectionManager != null)
                    {
                        var connectionState = connectionManager.GetConnectionState(device);
                        if (connectionState == ConnectionState.Error)
                            DisplayMode = DisplayMode.Error;
                        else if (connectionState == ConnectionState.Online)
                            DisplayMode = DisplayMode.Online;
                    }

                    // Counts the views created so far. For example, a saved list of 10 parameters
                    // shows the first 8 and no placeholders, while a list of 3 shows 3 views plus
                    // 5 placeholders. Null entries are skipped without using a slot.
                    var viewId = 0;
                    if (par == null)
                        foreach (var parameter in GetMonitorConfiguration(device))
                        {
                            if (parameter == null) continue;
                            if (viewId >= MaxMonitorWindows) break;
                            var view = CreateParameterTextView(parameter);
                            Controls.Add(view);
                            parameterViews.Add(view);
                            viewId++;
                        }
                    else
                        foreach (var parameter in par.Parameters)
                        {
                            if (parameter == null) continue;
                            if (viewId >= MaxMonitorWindows) break;
                            var view = CreateParameterTextView(parameter);
                            Controls.Add(view);
                            parameterViews.Add(view);
                            viewId++;
                        }

                    // Placeholders take the control's current connection mode, which
                    // ConnectionManager_ConnectionStateChanged later updates.
                    while (viewId < MaxMonitorWindows)
                    {
                        var parameterTextView = new ParameterTextView
                        {
                            Headline = "",
                            ToolTipText = "",
                            Top = 0,
                            Anchor = AnchorStyles.Top | AnchorStyles.Bottom,
                            DisplayMode = DisplayMode,
                            Text = "Drag&Drop Parameter",
                            Unit = "",
                            Height = Height,
                            BackColor = System.Drawing.SystemColors.AppWorkspace,
                            Tag = null
                        };
                        parameterTextView.ReduceButtonClicked += ReduceButtonClicked;
                        parameterTextView.EnlargeButtonClicked += EnlargeButtonClicked;
                        Controls.Add(parameterTextView);
                        parameterViews.Add(parameterTextView);
                        viewId++;
                    }
                }

                // Stores the rebuilt list again. This can shorten the saved configuration when
                // more than eight parameters were listed.
                StoreMonitorConfiguration();
                LayoutView();
                UpdateParameterSubscription();
            }
            finally
            {
                isUpdating = false;
            }
        }

        /// <summary>
        /// Builds a view bound to the parameter. If a view already in parameterViews shows the same
        /// parameter, its text is copied so the duplicate shows the last known value before the
        /// next Notify.
        /// </summary>
        private ParameterTextView CreateParameterTextView(IParameter parameter)
        {
            var textviewNew = new ParameterTextView
            {
                Headline = parameter.DisplayName,
                ToolTipText = parameter.FullName,
                Top = 0,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom,
                DisplayMode = DisplayMode.Offline,
                Text = "",
                Unit = parameter.Unit,
                Height = Height,
                Tag = parameter
            };

            foreach (var textview in parameterViews)
                if (textview.Tag == parameter && textview != textviewNew)
                {
                    textviewNew.Text = textview.Text;
                    break;
                }

            textviewNew.ReduceButtonClicked += ReduceButtonClicked;
            textviewNew.EnlargeButtonClicked += EnlargeButtonClicked;

            return textviewNew;
        }

        /// <summary>
        /// The sender is a button two levels inside a ParameterTextView. A minimized view is
        /// restored; otherwise the click toggles maximized.
        /// </summary>
        private void EnlargeButtonClicked(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null || control.Parent == null) return;
            var parameterTextView = control.Parent.Parent as ParameterTextView;
            if (parameterTextView == null) return;
            if (parameterTextView.IsMinimized)
                parameterTextView.IsMinimized = false;
            else
                parameterTextView.IsMaximized = !parameterTextView.IsMaximized;

            LayoutView();
        }

        /// <summary>
        /// Minimizes the owning view; LayoutView then shrinks it to MinimizedControlWidth.
        /// </summary>
        private void ReduceButtonClicked(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null || control.Parent == null) return;
            var parameterTextView = control.Parent.Parent as ParameterTextView;
            if (parameterTextView == null) return;

            parameterTextView.IsMinimized = true;

            LayoutView();
        }

        private void Navigator_SelectionChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Positions all views across the control's width.
        /// </summary>
        private void LayoutView()
        {
            var minimizedCount = parameterViews.Count(parameterView => parameterView.IsMinimized);
            // When any view is maximized, the first maximized view fills the whole width and all
            // others are hidden at width 1.
            if (parameterViews.Count(parameterView => parameterView.IsMaximized) > 0)
            {
                var maximizedControl = parameterViews.FirstOrDefault(parameterView => parameterView.IsMaximized);
                if (maximizedControl != null)
                {
                    maximizedControl.Left = 0;
                    maximizedControl.Width = Width;
                }

                foreach (var visibleControl in parameterViews.Where(parameterView =>
                    parameterView != maximizedControl))
                {
                    visibleControl.Visible = false;
                    visibleControl.Left = 0;
                    visibleControl.Width = 1;
                }
            }
            else
            {
                // Splits the space left after the minimized views equally. For example, Width 805
                // with 8 views, 2 of them minimized, gives (805-32)/6 = 128 per view. The fallback
                // of 40 applies only when every view is minimized, in which case each view gets 16
                // anyway.
                var maximizedControlWidth = parameterViews.Count > minimizedCount
                    ? (Width - minimizedCount * MinimizedControlWidth) / (parameterViews.Count - minimizedCount)
                    : 40;
                var left = 0;
                {
                    foreach (var parameterView in parameterViews)
                    {
                        var width = parameterView.IsMinimized ? MinimizedControlWidth : maximizedControlWidth;

                        parameterView.CalculatedLeft = left;
                        parameterView.CalculatedWidth = width;
                        // Reshows views that were hidden by an earlier maximized layout.
                        parameterView.Visible = true;

                        left += width;

                        // Hides the reduce button when only one view is left unminimized, so at
                        // least one stays open. It shows the button again once more than one view
                        // is unminimized.
                        if (parameterView.ReduceButtonVisible && parameterViews.Count - minimizedCount == 1 &&
                            !parameterView.IsMinimized)
                            parameterView.ReduceButtonVisible = false;
                        else if (parameterViews.Count - minimizedCount > 1 && !parameterView.IsMinimized)
                            parameterView.ReduceButtonVisible = true;
                    }
                }

                // extend first not minimized and not maximized view
                var foundMaximized = false;

                // This is the integer-division remainder, 805 - 800 = 5 in the example above. The
                // first normal view widens by it, and every view after that one shifts right by
                // it, so the strip fills the width exactly.
                var width2 = Width - left;
                foreach (var parameterView in parameterViews)
                {
                    if (foundMaximized)
                    {
                        parameterView.Left = parameterView.CalculatedLeft + width2;
                        parameterView.Width = parameterView.CalculatedWidth;
                    }
                    else if (!parameterView.IsMinimized && !parameterView.IsMaximized)
                    {
                        parameterView.Left = parameterView.CalculatedLeft;
                        parameterView.Width = parameterView.CalculatedWidth + width2;
                        foundMaximized = true;
                    }
                    else
                    {
                        parameterView.Left = parameterView.CalculatedLeft;
                        parameterView.Width = parameterView.CalculatedWidth;
                    }
                }
            }
        }

        /// <summary>
        /// A running timer is not restarted, so a burst of resize events triggers one layout about
        /// 500 ms after the first event of the burst.
        /// </summary>
        private void TriggerRefresh()
        {
            if (!RefreshDelayTimer.Enabled) RefreshDelayTimer.Start();
        }

        private void MonitorViewControl_SizeChanged(object sender, EventArgs e)
        {
            TriggerRefresh();
        }

        /// <summary>
        /// Stops the timer after laying out, which makes each started timer fire once.
        /// </summary>
        private void RefreshDelayTimer_Tick(object sender, EventArgs e)
        {
            LayoutView();
            RefreshDelayTimer.Stop();
        }

        #region IParameterSubscriber members

        /// <summary>
        /// Updates every view bound to the result's parameter. Error results set only the error
        /// mode and keep the last text. Otherwise the value text is shown, or "&lt;null&gt;" when
        /// there is no value, and the mode reflects whether the value came from the device.
        /// </summary>
        public void Notify(IParameterResult parameterResult)
        {
            var parameter = parameterResult.Parameter;
            foreach (var parameterTextView in GetParameterTextViews(parameter))
            {
                if (parameterResult.HasError)
                    parameterTextView.DisplayMode = DisplayMode.Error;
                else if (parameterResult.DataSource == ParameterValueDataSource.Device)
                    parameterTextView.DisplayMode = DisplayMode.Online;
                else
                    parameterTextView.DisplayMode = DisplayMode.Offline;

                if (!parameterResult.HasError)
                {
                    var parameterText = "<null>";
                    if (parameterResult.ParameterValue != null)
                        parameterText = parameterResult.ParameterValue.ValueText;
                    parameterTextView.Text = parameterText;
                    parameterTextView.TextChanged(parameterText);
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns a snapshot list, so the views can be changed while the caller iterates.
        /// </summary>
        private IEnumerable<ParameterTextView> GetParameterTextViews(IParameter parameter)
        {
            return parameterViews.Where(ptv => ptv.Tag == parameter).ToList();
        }

        /// <summary>
        /// Uses the first IDevice among the selected elements, even when several elements are
        /// selected, unlike UpdateView.
        /// </summary>
        private void MonitorViewControl_DragDrop(object sender, DragEventArgs e)
        {
            var jsonParameterArrayString = e.Data.GetData(DataFormats.Text) as string;
            if (jsonParameterArrayString == null) return;

            IDevice device = null;
            foreach (var projectElement in Navigator.SelectedElements)
            {
                device = projectElement as IDevice;
                if (device != null) break;
            }

            if (device == null) return;

            // Because . does not match a newline, each line of the dropped text can yield one
            // reference. For example, "$Device$X$Parameter$abc" yields the id string "abc", and
            // ids that do not parse or resolve are skipped.
            var regex = new Regex("\\$Device\\$.*\\$Parameter\\$.+");
            foreach (var match in regex.Matches(jsonParameterArrayString))
            {
                var parameterRef = match.ToString();
                var index = parameterRef.IndexOf("$Parameter$", StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    var parameterIdString =
                        parameterRef.Substring(index + "$Parameter$".Length);
                    var id = ParameterId.FromIdString(parameterIdString);
                    if (id == null) continue;

                    var parameter = ParameterManager.GetParameter(device, id);
                    if (parameter == null) continue;

                    // The drop point arrives in screen coordinates and is converted to client
                    // coordinates; drops that do not land on a view are ignored. Every reference
                    // applies to the same target view, so with several references the last valid
                    // one wins.
                    var textView = GetChildAtPoint(PointToClient(new System.Drawing.Point(e.X, e.Y))) as ParameterTextView;
                    if (textView == null) continue;

                    // Copies the current text from another view already showing this parameter, or
                    // leaves the text empty. The display mode keeps its old value until the next
                    // Notify.
                    var text = "";
                    foreach (var ptv in parameterViews.Where(ptv => ptv.Tag == parameter))
                    {
                        text = ptv.Text;
                        break;
                    }

                    textView.Headline = parameter.DisplayName;
                    textView.ToolTipText = parameter.FullName;
                    textView.Unit = parameter.Unit;
                    textView.Tag = parameter;
                    textView.Text = text;
                    textView.BackColor = System.Drawing.Color.White;
                    textView.RefreshView();
                    // Saves and resubscribes after each applied reference, so the new parameter is
                    // stored and starts receiving values.
                    StoreMonitorConfiguration();

                    UpdateParameterSubscription();
                }
            }
        }

        /// <summary>
        /// Allows a copy only when the dragged text contains the parameter marker that DragDrop
        /// looks for; any other data is refused.
        /// </summary>
        private void MonitorViewControl_DragEnter(object sender, DragEventArgs e)
        {
            string jsonParameterArrayString = e.Data.GetData(DataFormats.Text) as string;
            if (jsonParameterArrayString == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (jsonParameterArrayString.Contains("$Parameter$"))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                return;
            }
        }

        /// <summary>
        /// The device is resolved from the first shown parameter, and nothing is stored when no
        /// parameter is shown. Placeholders are excluded, so the saved list is compacted and
        /// parameters load packed to the left.
        /// </summary>
        private void StoreMonitorConfiguration()
        {
            var parametersInView = GetParametersInView();
            if (parametersInView.Count == 0) return;
            var device = ParameterManager.GetDevice(parametersInView[0]);
            if (device == null) return;
            MonitorWindowManager.SetMonitorParameters(device,
                new ReadOnlyCollection<IParameter>(parametersInView));
        }

        /// <summary>
        /// Returns null for a null device; UpdateView calls this only with a non-null device.
        /// </summary>
        private ReadOnlyCollection<IParameter> GetMonitorConfiguration(IDevice device)
        {
            if (device == null) return null;
            return MonitorWindowManager.GetMonitorParameters(device);
        }
    }
}
