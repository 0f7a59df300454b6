using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// An IPC controller in the main program, the simulated IPC the program ships (LDP/SimulatedIpc.ldp) as an offline
    /// device, with the IPC add-in (181) and the motion pages (125) it finds in its MotionControls folder.
    /// </summary>
    public partial class ProgramSession
    {
        private static IDevice CreateIpcDevice() => Parameters.SimulatedDrive.CreateOfPackage("SimulatedIpc");

        /// <summary>Selects an IPC in the project tree; gives its tabs as "tab text: type of its control".</summary>
        public string[] SelectIpcAndListTabs()
        {
            var device = CreateIpcDevice();
            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            SystemManager.GetService<INavigator>().SelectElement(device);
            return mainForm.AddInTabs.TabPages.Cast<TabPage>().ToArray().Select(page =>
            {
                mainForm.AddInTabs.SelectedTab = page;
                return page.Text + ": " + page.Controls.Cast<Control>().FirstOrDefault()?.GetType().Name;
            }).ToArray();
        }

        /// <summary>
        /// Loads the motion description (the controller's menu document) as the IPC add-in's motion configuration does, and
        /// opens the first page listed under its virtual axis, for the axis' indexes, as the add-in's settings tab does.
        /// </summary>
        /// <returns>The axis' pages, then the opened page's type and the index parameters its fields show.</returns>
        public string[] OpenVirtualAxisPage(string menuDocument)
        {
            var addIn = SystemManager.GetService<IAddInManager>().AddIns.Single(item => item.GetType().Name == "MotionSettingsIpcAddIn");
            var device = CreateIpcDevice();
            var configuration = Activator.CreateInstance(addIn.GetType().Assembly.GetType("Lanrovel.AddIn.DeviceIPC.MotionParameterConfiguration"), device);
            configuration.GetType().GetMethod("LoadConfigurationDocument", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(configuration, new object[] { menuDocument });
            var tree = (IMotionMenuDescription)configuration.GetType().GetMethod("LoadMotionAxisTree").Invoke(configuration, null);
            var axis = tree.SubMenus.Single();
            var handler = (IMotionControlHandler)Activator.CreateInstance(addIn.GetType().Assembly.GetType("Lanrovel.AddIn.DeviceIPC.MotionSettings.MotionSettingsAddInControl"));
            handler.GetType().GetProperty("Device").SetValue(handler, device);
            var page = axis.ControlList.First().ControlInfoSettings.GetControl();
            page.Initialize(handler, new System.Collections.ObjectModel.Collection<int>(axis.Index.Select(int.Parse).ToList()), axis);
            // Each field shows the name of the parameter it found on the device.
            var fields = ((Control)page).Controls.OfType<ParameterControl>().Select(field => field.Controls["labelName"].Text);
            return axis.ControlList.Select(entry => entry.NodeName).Concat(new[] { page.GetType().Name }).Concat(fields).ToArray();
        }

        /// <summary>
        /// The IPC add-in's motion settings tab on the tree of the motion description (loaded as in OpenVirtualAxisPage), as
        /// the add-in asks it whether to offer the tab; then the tab on the tree the add-in builds for an index list without
        /// pages, whose first node has no children, and a click on its Home button.
        /// </summary>
        /// <returns>Whether the first tree holds application parameters.</returns>
        public bool MotionSettingsHaveApplicationParametersAndGoHome(string menuDocument)
        {
            var addIn = SystemManager.GetService<IAddInManager>().AddIns.Single(item => item.GetType().Name == "MotionSettingsIpcAddIn");
            var device = CreateIpcDevice();
            var configuration = Activator.CreateInstance(addIn.GetType().Assembly.GetType("Lanrovel.AddIn.DeviceIPC.MotionParameterConfiguration"), device);
            configuration.GetType().GetMethod("LoadConfigurationDocument", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(configuration, new object[] { menuDocument });
            var tree = configuration.GetType().GetMethod("LoadMotionAxisTree").Invoke(configuration, null);
            var controlType = addIn.GetType().Assembly.GetType("Lanrovel.AddIn.DeviceIPC.MotionSettings.MotionSettingsAddInControl");
            var tab = Activator.CreateInstance(controlType);
            controlType.GetField("motionMenuDescription", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tab, tree);
            var hasApplicationParameters = (bool)controlType.GetMethod("HasApplicationParameters").Invoke(tab, null);

            var control = (Control)Activator.CreateInstance(controlType);
            controlType.GetMethod("Initialize", new[] { typeof(IAddInControlDescription), typeof(IDevice), typeof(List<int>), typeof(IMotionControlInfo[]), typeof(bool) })
                .Invoke(control, new object[] { null, device, new List<int> { 8192 }, null, true });
            control.Controls.OfType<ToolStrip>().Single().Items["tsbHome"].PerformClick();
            return hasApplicationParameters;
        }

        /// <summary>
        /// Adds the simulation's device on the connection through the identification dialog and reads its log with the IPC
        /// add-in's log reader, as the add-in's logbook does, until the reader's work ends.
        /// </summary>
        /// <returns>The messages the reader showed.</returns>
        public string[] ReadLogWithIpcLogReader(string connection)
        {
            AddOnlineDeviceAndListTabs(connection);
            return WithSelectedDevice(device =>
            {
                var addIn = SystemManager.GetService<IAddInManager>().AddIns.Single(item => item.GetType().Name == "DeviceIPCAddIn");
                var readerType = addIn.GetType().Assembly.GetType("Lanrovel.AddIn.DeviceIPC.Logbook.LogReader");
                var reader = (BackgroundWorker)Activator.CreateInstance(readerType, device);
                var messages = new List<string>();
                readerType.GetEvent("ShowMessage").AddEventHandler(reader, new EventHandler<LogbookDataEventArgs>((sender, e) => messages.Add(e.MessageText)));
                var ended = false;
                reader.RunWorkerCompleted += (sender, e) => ended = true;
                reader.RunWorkerAsync();
                WaitUntil(() => ended);
                return messages.ToArray();
            });
        }
    }
}
