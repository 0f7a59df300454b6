/*
 * Opens a modal dialog that saves parameter sets from the selected online devices, then resumes
 * data change on the communication service. The tooltip warns when the single selected device
 * cannot save a parameter set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ParameterSetTransfer;

namespace Lanrovel.EASYStarter.Commands
{
    public class SaveParametersetCommand : CommandBase
    { 
        [Unity.Dependency]
        public ICommunication Communication { get; set; }

        [Unity.Dependency]
        public ISaveParameterSet SaveParameterSet { get; set; }


        public override string Text
        {
            get { return Properties.Resources.SaveParameterset; }
        }

        public override string Tooltip
        {
            get
            {
                // The not-supported tooltip appears only when exactly one online device is
                // selected and it reports that it cannot save. Zero or several devices get the
                // normal tooltip.
                if(Navigator.SelectedOnlineDevices.Count == 1)
                {
                    if (SaveParameterSet.CanSaveParameterSet(Navigator.SelectedOnlineDevices[0]) == false)
                        return Properties.Resources.SaveParametersetNotSupportedTooltip;
                    else
                        return Properties.Resources.SaveParametersetTooltip;
                }
                return Properties.Resources.SaveParametersetTooltip;
            }
        }

        public override void Execute(object parameter)
        {
            // The dialog receives its own list, so later changes to the navigator's collection do
            // not alter the list it was given.
            List<IDevice> selectedOnlineDevices = new List<IDevice>();
            foreach (var keyValue in Navigator.SelectedOnlineDevices)
            {
                selectedOnlineDevices.Add(keyValue);
            }

            // The using block disposes the form after the modal dialog closes; MainForm is the
            // owner of the dialog.
            using (SaveParameterSetForm saveForm = new SaveParameterSetForm())
            {
                saveForm.Initialize(selectedOnlineDevices);
                DialogResult result = saveForm.ShowDialog(MainForm);
            }

            // Runs after the dialog closes, whatever the dialog result was.
            Communication.ResumeDataChange(true);
        }

        /// <see cref="ICommand.Shortcut"/>
        public override Shortcut Shortcut
        {
            get
            {
                return Shortcut.F6;
            }
        }

        private void UpdateCommand()
        {
            OnTooltipChanged();
            OnPropertyChanged(nameof(Tooltip));
        }
    }
}
