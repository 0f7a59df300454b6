using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Run and Stop of the Device menu on a simulated device: the question they ask is answered in the program's
    /// message box as the user answers it, and the device's application state is read back.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Selects the package's device, connected to the simulated device given, and runs the commands given in turn
        /// ("Run" or "Stop"; "Stop?" is Stop with its question answered No, the others are answered Yes).
        /// </summary>
        /// <returns>Whether Run and Stop can run, then for each command the title of the question it asked (none
        /// where the device is in that state already) and the application state read afterwards.</returns>
        public string[] RunAndStop(string package, string connectionPath, params string[] commands) => WithOnlineDrive(device =>
        {
            var results = new List<string> { CanExecute("RunPlcCommand") + "/" + CanExecute("StopPlcCommand") };
            foreach (var command in commands)
            {
                string question = null;
                Answer(command.TrimEnd('?') + "PlcCommand", form => AnswerQuestion(form, command.EndsWith("?") ? "No" : "Yes", title => question = title));
                var state = SystemManager.GetService<IApplicationState>().GetApplicationState(device, false).Result;
                results.Add(question + ": " + (state == ApplicationState.Running ? "Running" : state == ApplicationState.Stopped ? "Stopped" : state.ToString()));
            }

            return results.ToArray();
        }, Lanrovel.Tests.Parameters.SimulatedDrive.CreateOfPackage(package), connectionPath);

        private static bool AnswerQuestion(Form form, string answer, Action<string> title)
        {
            var button = Descendants(form).OfType<Button>().FirstOrDefault(candidate => candidate.Text.Replace("&", string.Empty) == answer);
            if (button == null)
            {
                return false;
            }

            title(form.Text);
            form.BeginInvoke((Action)button.PerformClick);
            return true;
        }
    }
}
