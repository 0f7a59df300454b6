using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The 9400 add-in's settings tree and logbook in the main program, for the simulated drive described as a 9400.
    /// </summary>
    public partial class ProgramSession
    {
        private static System.Reflection.Assembly Device9400AddIn =>
            SystemManager.GetService<IAddInManager>().AddIns.Single(addIn => addIn.GetType().Name == "Device9400AddIn").GetType().Assembly;

        private IDevice Select9400Device(string encodedType)
        {
            SelectDeviceAndListTabs(encodedType);
            return SystemManager.GetService<INavigator>().SelectedDevices.Single();
        }

        /// <summary>
        /// The settings container with the add-in's tree (the tab itself needs the OEM function), opened at the page:
        /// gives the tree's root, the opened node and the type of the page shown.
        /// </summary>
        public string[] Open9400SettingsPage(string encodedType, string pageId)
        {
            var device = Select9400Device(encodedType);
            var overview = (ParameterDialogDescription)Device9400AddIn.GetType("Lanrovel.AddIn.Device9400.Defines").GetMethod("Overview").Invoke(null, new object[] { device });
            var container = new ParameterDialogContainer();
            container.Initialize(device, null, new List<ParameterDialogDescription> { overview });
            container.NavigateTo(pageId);
            var node = container.DialogNodes.Cast<TreeNode>().SelectMany(Flatten).Single(n => ((IParameterDialogDescription)n.Tag).Id == pageId);
            return new[] { container.DialogNodes[0].Text, node.Text, container.CurrentDialog.GetType().Name };
        }

        /// <summary>
        /// Adds the simulation's 9400 ("Device 9400") through the identification dialog, with the OEM function
        /// SettingsPage9400 its settings tab needs (a brand file beside the core that adds it, as a brand ships it),
        /// opens the settings tab at the page and enters the value into the page's control named.
        /// </summary>
        /// <returns>The value the control shows first, the one the simulated drive holds in its parameter after the entry
        /// (code and subcode), and the one the control shows once the page has been left and opened again.</returns>
        public string[] Write9400SettingsPage(string pageId, string controlName, string entry, int code, int subCode)
        {
            UseBrandFunctions("SettingsPage9400");
            try
            {
                AddOnlineDeviceAndListTabs("Device 9400");
                return WithSelectedDevice(device =>
                {
                    mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Settings");
                    var container = Descendants(mainForm.AddInTabs.SelectedTab).OfType<ParameterDialogContainer>().Single();
                    TextBox ValueBox()
                    {
                        container.NavigateTo(pageId);
                        var box = container.CurrentDialog.Controls.Find(controlName, true).Single().Controls.Find("textBoxValue", false).OfType<TextBox>().Single();
                        WaitUntil(() => box.Text.Length > 0);
                        return box;
                    }

                    var shown = ValueBox().Text;
                    EnterIntoControls(container.CurrentDialog, new[] { controlName, entry });
                    var parameter = new Lanrovel.Model.Parameter.CodeId(code, subCode);
                    var drive = Simulation.GetDevice("Device 9400");
                    WaitUntil(() => Convert.ToString(drive.GetParameterValue(parameter), CultureInfo.InvariantCulture) == entry);
                    var written = Convert.ToString(drive.GetParameterValue(parameter), CultureInfo.InvariantCulture);
                    container.NavigateTo(Device9400AddIn.GetType("Lanrovel.AddIn.Device9400.Defines").GetField("PdIdOverview").GetValue(null).ToString());
                    return new[] { shown, written, ValueBox().Text };
                });
            }
            finally
            {
                UseBrandFunctions();
            }
        }

        /// <summary>
        /// Reads the brand's functions from a brand file beside the core that adds the ones given (none: no function
        /// added), as the program's start does.
        /// </summary>
        private static void UseBrandFunctions(params string[] functions)
        {
            var brandFile = Path.Combine(Path.GetDirectoryName(typeof(OEMSettings).Assembly.Location), "brand.cfg");
            using (var zip = ZipFile.Open(brandFile, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(zip.CreateEntry("OEMSettings.xml").Open()))
            {
                writer.Write("<Branding><Functions><Add>" + string.Concat(functions.Select(name => $"<Function Name=\"{name}\" />")) + "</Add></Functions></Branding>");
            }

            try
            {
                OEMSettings.Initialize();
            }
            finally
            {
                File.Delete(brandFile);
            }
        }

        /// <summary>
        /// Adds the simulation's 9400 ("Device 9400") through the identification dialog, opens the logbook dialog as its
        /// diagnosis tab does, and gives its state text once reading ended, then the texts of the entries read.
        /// </summary>
        public string[] Read9400Logbook()
        {
            AddOnlineDeviceAndListTabs("Device 9400");
            return WithSelectedDevice(device =>
            {
                using (var logbook = (Form)System.Activator.CreateInstance(Device9400AddIn.GetType("Lanrovel.AddIn.Device9400.Logbook.LogbookControl"), true))
                {
                    logbook.GetType().GetMethod("Init").Invoke(logbook, new object[] { device });
                    var state = logbook.Controls.Find("labelState", true).Single();
                    for (var wait = 0; wait < 100 && (state.Text.Length == 0 || state.Text == "Reading Logbook"); wait++)
                    {
                        Thread.Sleep(100);
                    }

                    var entries = ((ListView)logbook.Controls.Find("listView", true).Single()).Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text);
                    var read = new[] { state.Text }.Concat(entries).ToArray();
                    logbook.Close();
                    return read;
                }
            });
        }

        /// <summary>
        /// Selects the simulated 9400 with its MXI slot (Lanrovel/Data/LDP/Simulated9400), with or without a module in
        /// it, and clicks its diagnosis tab's fieldbus button: gives the type, title and module status parameter of the
        /// fieldbus control the dialog shows, null where no dialog opens.
        /// </summary>
        public string[] Open9400FieldbusDiagnosis(bool withModule)
        {
            var device = Lanrovel.Tests.Parameters.SimulatedDrive.CreateOfPackage("Simulated9400");
            var description = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            if (withModule)
            {
                moduleManager.InsertDeviceModule(SystemManager.GetService<IDescriptionManager>().GetDeviceModuleDescriptions(description).Single(), moduleManager.GetSlot(device, "Slot_ExtensionModule_1"));
            }

            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            SystemManager.GetService<INavigator>().SelectElement(device);
            mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Diagnosis");
            var diagnosis = mainForm.AddInTabs.SelectedTab.Controls[0];
            string[] opened = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Visible && open.Controls.Find("labelDiagnosisTitle", true).Any());
                    if (dialog != null)
                    {
                        timer.Stop();
                        var control = dialog.Controls[0].Controls[0];
                        opened = new[] { control.GetType().Name, control.Controls.Find("labelDiagnosisTitle", false).Single().Text, ((ParameterControl)control.Controls.Find("parameterControlCIPModuleStatus", false).Single()).ParameterId };
                        dialog.Close();
                    }
                };
                timer.Start();
                // The fieldbus button, the second of the diagnosis base's tool strip.
                diagnosis.Controls.OfType<ToolStrip>().Single().Items[1].PerformClick();
            }

            return opened;
        }
    }
}