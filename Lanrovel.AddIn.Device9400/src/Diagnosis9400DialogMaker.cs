namespace Lanrovel.AddIn.Device9400
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.AddIn.Device9400.FieldBus;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.DiagnosisControl;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;

    /// <summary>Makes the dialogs of the 9400 diagnosis tab's options.</summary>
    internal static class Diagnosis9400DialogMaker
    {
        /// <summary>
        /// The safety diagnosis and the fieldbus diagnosis in a dialog that monitors while it is
        /// shown; null for the options whose pages the part does not hold (alarm thresholds,
        /// watchdog) and for a drive without a fieldbus module it has a control for.
        /// </summary>
        public static Form GetDiagnosisDialog(IDevice device, DiagnosisOption option)
        {
            if (option == DiagnosisOption.FieldBus)
            {
                return GetFieldbusDialog(device, option);
            }

            if (option != DiagnosisOption.Safety)
            {
                return null;
            }

            var safetyDiagnosis = new SafetyDiagnosis.MainControl { Dock = DockStyle.Fill };
            var dialog = new Form { Text = option.ToString(), Width = 800, Height = 600 };
            dialog.Controls.Add(safetyDiagnosis);
            safetyDiagnosis.Initialize(device);
            dialog.Shown += (sender, e) => safetyDiagnosis.StartControl();
            dialog.FormClosed += (sender, e) => safetyDiagnosis.StopControl();
            return dialog;
        }

        /// <summary>
        /// The MXI fieldbus diagnosis of each extension module slot (slot type MXI9400) that holds a
        /// module, the slot's offset (13000, 14000) being its parameters' offset: the EtherNet/IP
        /// control where the drive describes the slot's active IP address (C10 + offset), the
        /// Interbus control where it describes the slot's address switch (C920 + offset).
        /// </summary>
        private static Form GetFieldbusDialog(IDevice device, DiagnosisOption option)
        {
            var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
            var parameterManager = SystemManager.GetService<IParameterManager>();
            var controls = new List<IFieldbusDiagnosisMonitorControl>();
            foreach (var slot in moduleManager.GetSlots(device).Where(slot => slot.Type == "MXI9400" && moduleManager.GetDeviceModule(slot) != null))
            {
                IFieldbusDiagnosisMonitorControl control;
                if (parameterManager.GetParameter(device, new CodeId(slot.Offset + 10, 1)) != null)
                {
                    control = new Device9400MxiEthernetIPFieldbusControl();
                }
                else if (parameterManager.GetParameter(device, new CodeId(slot.Offset + 920, 0)) != null)
                {
                    control = new Device9400MxiInterbusFieldbusControl();
                }
                else
                {
                    continue;
                }

                control.Init(slot.DisplayName, slot.Offset);
                control.Initialize(device);
                controls.Add(control);
            }

            if (controls.Count == 0)
            {
                return null;
            }

            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            panel.Controls.AddRange(controls.Select(control => control.DiagnosisMonitorControl).ToArray());
            var dialog = new Form { Text = option.ToString(), Width = 320, Height = 200 + 150 * (controls.Count - 1) };
            dialog.Controls.Add(panel);
            dialog.Shown += (sender, e) => controls.ForEach(control => control.StartControl());
            dialog.FormClosed += (sender, e) => controls.ForEach(control => control.StopControl());
            return dialog;
        }
    }
}
